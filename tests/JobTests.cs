// One short test for each job of the game, in the order of shared/JOBS.md.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
    [Fact]
    public void MainMenuShowsPanelsPlaysAndExits()
    {
        // Set to 2 first, so the next check proves the menu resets it to 0 in its first frame.
        PlayerPrefs.SetInt("CurrentScene", 2);
        Run("frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentScene"));
        Assert.False(Active("HelpPanel") || Active("CreditsPanel"));
        Run("call MainMenu Help");
        Assert.False(Active("MainPanel"));
        Assert.True(Active("HelpPanel"));
        Run("call MainMenu Back");
        Assert.True(Active("MainPanel"));
        Assert.False(Active("HelpPanel"));
        Run("call MainMenu Credits");
        Assert.False(Active("MainPanel"));
        Assert.True(Active("CreditsPanel"));
        // Exit only sets HasQuit and leaves the scene running, so LoadScene still works afterwards
        // and goes to scene 1.
        Run("call MainMenu Exit");
        Assert.True(Engine.HasQuit);
        Run("call MainMenu LoadScene");
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void TransitionFirstTimeShowsTheCanvasAndGoesToTheLevel()
    {
        // 50 frames in, no speech line has been printed yet; by 130 frames one of the four
        // first-time lines has.
        Run("frames 1", "call MainMenu LoadScene", "frames 50");
        Assert.True(Active("Canvas"));
        Assert.DoesNotContain(": ", Printed);
        Run("frames 80");
        Assert.Matches("R: Time for digging!|B: Dig in boys!|G: Onwards my friends!|Y: What could go wrong\\?", Printed);
        // After the lines, Space crashes the train. After a level, the first Space does not (see
        // RuleTests).
        Run("frames 60", "key Space", "frames 1");
        Assert.True(Get<Animator>("Train").GetBool("Crash"));
        // Still scene 1 at 170 frames after the crash, and the level by 20 more.
        Run("frames 170");
        Assert.Equal(1, ActiveScene);
        Run("frames 20");
        Assert.Equal(2, ActiveScene);
    }

    [Fact]
    public void LevelControlPausesContinuesRetriesQuitsAndCompletes()
    {
        Level();
        // The level records itself as the current scene, which the transition reads later.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentScene"));
        Run("button pause", "frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("Canvas"));
        Run("call SceneManager ContinueButton");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("Canvas"));
        var dwarf = Host.Find("Dwarf1");
        Run("call SceneManager RetryButton");
        Assert.Equal(2, ActiveScene);
        // Retry reloads the scene, so Dwarf1 is a new object.
        Assert.NotSame(dwarf, Host.Find("Dwarf1"));
        Run("call SceneManager QuitButton");
        Assert.Equal(0, ActiveScene);
        Level();
        // Fire2 while paused leaves for scene 1 and puts timeScale back to 1, so the next scene is
        // not frozen.
        Run("button pause", "frames 1", "button Fire2", "frames 1");
        Assert.Equal(1, ActiveScene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DwarfWalksTurnsAndJumps()
    {
        Level();
        var dwarf = Host.Find("Dwarf1").transform;
        var anim = Get<Animator>("Dwarf1");
        var x = dwarf.position.x;
        Run("axis Horizontal1 -1", "frames 30");
        // 30 frames at full left input move 1.5 units, 0.05 a frame, compared to 3 decimals.
        Assert.Equal(x - 1.5f, dwarf.position.x, 3);
        Assert.True(anim.GetBool("Walking"));
        // The model turns to face the way it walks; the body's own rotation is not checked.
        Assert.NotEqual(Quaternion.identity, Host.Find("Dwarf1Model").transform.rotation);
        Run("axis Horizontal1 0", "key W", "frames 10");
        // 10 frames after W the dwarf is above 1; 60 more frames land it back at exactly 0.
        Assert.True(dwarf.position.y > 1);
        Assert.True(anim.GetBool("Jumping"));
        Run("frames 60");
        Assert.Equal(0, dwarf.position.y);
        Assert.False(anim.GetBool("Jumping"));
        Run("call Dwarf1 Step");
        Assert.Contains("sound Step", Printed);
    }

    [Fact]
    public void DwarfFixesItsColourAndBreaksItOnLeaving()
    {
        Level();
        var fixer = Get<CharacterControl>("Dwarf2");
        var bridge = Get<Bridge>("Bridge");
        // Dwarf2 has the bridge's colour. Fixing moves it to layer 9, and walking puts it back on
        // 0.
        Run("stay BridgeTrigger Dwarf2");
        Assert.Equal(CharacterControl.State.Fix, fixer.state);
        Assert.Equal(9, fixer.gameObject.layer);
        Assert.True(bridge.Fixed);
        // Sideways input while still in the trigger ends fixing and breaks the bridge again.
        Run("axis Horizontal2 1", "stay BridgeTrigger Dwarf2");
        Assert.Equal(CharacterControl.State.Walk, fixer.state);
        Assert.Equal(0, fixer.gameObject.layer);
        Assert.False(bridge.Fixed);
    }

    [Fact]
    public void FixablesReactToFixed()
    {
        Level();
        string[] names = { "Bridge", "Ramp", "Stairs", "Ladder" };
        // Set directly, without a dwarf. At 10 frames the stair meshes are not all on yet; all
        // three are by 25, with Steps grown to 2.
        foreach (var name in names) Get<Fixables>(name).Fixed = true;
        Run("frames 10");
        Assert.True(Get<BoxCollider>("BridgeBody").enabled);
        Assert.False(Get<BoxCollider>("RightSide").enabled || Get<BoxCollider>("LeftSide").enabled);
        Assert.False(Get<MeshCollider>("Top").enabled);
        Assert.True(Get<BoxCollider>("TopLimit").enabled && Get<BoxCollider>("BottomLimit").enabled);
        Run("frames 15");
        Assert.True(Get<MeshCollider>("Top").enabled && Get<MeshCollider>("Middle").enabled && Get<MeshCollider>("Bottom").enabled);
        Assert.Equal(2, Host.Find("Steps").transform.localScale.x, 3);
        Assert.True(Get<Animator>("Bridge").GetBool("Fixed") && Get<Animator>("Ramp").GetBool("Fixed") && Get<Animator>("Ladder").GetBool("Fixed"));

        // All four are set back to broken; 25 frames undo every collider, the Steps scale and the
        // animators.
        foreach (var name in names) Get<Fixables>(name).Fixed = false;
        Get<Stairs>("Stairs").Fixed = true;
        Get<Stairs>("Stairs").enabled = false;
        Run("frames 25");
        Assert.False(Get<BoxCollider>("BridgeBody").enabled);
        Assert.True(Get<BoxCollider>("RightSide").enabled && Get<BoxCollider>("LeftSide").enabled);
        Assert.False(Get<MeshCollider>("Top").enabled || Get<MeshCollider>("Middle").enabled || Get<MeshCollider>("Bottom").enabled);
        Assert.False(Get<BoxCollider>("TopLimit").enabled || Get<BoxCollider>("BottomLimit").enabled);
        Assert.False(Get<Stairs>("Stairs").Fixed);
        Assert.Equal(0, Host.Find("Steps").transform.localScale.x);
        Assert.False(Get<Animator>("Bridge").GetBool("Fixed") || Get<Animator>("Ramp").GetBool("Fixed") || Get<Animator>("Ladder").GetBool("Fixed"));

        // Each event prints its sound as "sound" and the clip name.
        Run("call Ladder FixLadder", "call Ladder BrokenLadder");
        Assert.Contains("sound FixLadder", Printed);
        Assert.Contains("sound DestroyLadder", Printed);
    }

    [Fact]
    public void DwarfClimbsAFixedLadderAndLeavesIt()
    {
        Level();
        var climber = Get<CharacterControl>("Dwarf2");
        var body = climber.transform;
        // Dwarf1 fixes the ladder first; Dwarf2 then climbs it with up input while in its trigger.
        Run("stay LadderTrigger Dwarf1", "axis Vertical2 1", "stay LadderTrigger Dwarf2");
        Assert.Equal(CharacterControl.State.Ladder, climber.state);
        // While climbing, Dwarf2 is on layer 11 and passes through the ladder's body.
        Assert.Equal(11, climber.gameObject.layer);
        Assert.True(Physics.GetIgnoreCollision(Get<CharacterController>("Dwarf2"), Get<BoxCollider>("LadderBody")));
        Run("frames 30");
        // 30 frames of climbing reach y 0.5, with x held at the ladder's x.
        Assert.Equal(0.5f, body.position.y, 3);
        Assert.Equal(Host.Find("Ladder").transform.position.x, body.position.x);
        // ClimbSpeed follows the input: 2 going up, -2 going down. At 0 the climber holds its
        // height.
        Assert.Equal(2, climber.anim.GetFloat("ClimbSpeed"));
        Run("axis Vertical2 -1", "frames 1");
        Assert.Equal(-2, climber.anim.GetFloat("ClimbSpeed"));
        var y = body.position.y;
        Run("axis Vertical2 0", "frames 30");
        Assert.Equal(0, climber.anim.GetFloat("ClimbSpeed"));
        Assert.Equal(y, body.position.y);

        // Sideways input leaves the ladder, restores the collision, and the dwarf falls back to 0
        // within 30 frames.
        Run("axis Horizontal2 1", "stay LadderTrigger Dwarf2");
        Assert.Equal(CharacterControl.State.Walk, climber.state);
        Assert.Equal(0, climber.gameObject.layer);
        Assert.False(Physics.GetIgnoreCollision(Get<CharacterController>("Dwarf2"), Get<BoxCollider>("LadderBody")));
        Run("frames 30");
        Assert.Equal(0, body.position.y);
    }

    [Fact]
    public void HammerSlamBreaksARock()
    {
        Level();
        var hammerer = Get<CharacterControl>("Dwarf2");
        // U starts Dwarf2's slam within 2 frames and shows the HammerBox.
        Run("key U", "frames 2");
        Assert.Equal(CharacterControl.State.Slam, hammerer.state);
        Assert.Equal("Slam", hammerer.anim.state);
        Assert.True(Active("HammerBox"));
        // The rock's collider goes off at once, while its destroy animation is started.
        Run("enter HammerBox Rock");
        Assert.False(Get<BoxCollider>("Rock").enabled);
        Assert.True(Get<Animator>("Rock").GetBool("Destroy"));
        // The HammerBox is gone 9 frames after U, but the slam state lasts past frame 54 and ends
        // by 69.
        Run("frames 7");
        Assert.False(Active("HammerBox"));
        Run("frames 45");
        Assert.Equal(CharacterControl.State.Slam, hammerer.state);
        Run("frames 15");
        Assert.Equal(CharacterControl.State.Walk, hammerer.state);
    }

    [Fact]
    public void DwarfPicksUpAFreeBauble()
    {
        Level();
        var bauble = Get<Pickupable>("Bauble1");
        var hand = Host.Find("Dwarf1Hand").transform;
        // Picking up parents the bauble to the hand, turns off its box and gravity, and blocks
        // further pickups.
        Run("enter Dwarf1 Bauble1");
        Assert.Contains("sound Pickup", Printed);
        Assert.Same(hand, bauble.transform.parent);
        Assert.Equal(hand.position, bauble.transform.position);
        Assert.False(bauble.Box.enabled);
        Assert.False(bauble.GetComponent<Rigidbody>().useGravity);
        Assert.Same(Host.Find("Dwarf1"), bauble.Holder);
        Assert.False(Get<Player>("Dwarf1").CanPickUp);
    }

    [Fact]
    public void DeliveredBaublesDropAndCompleteTheLevel()
    {
        Level();
        var bauble = Get<Pickupable>("Bauble1");
        var body = bauble.GetComponent<Rigidbody>();
        // The goal takes two baubles; after the first, one remains.
        Run("enter Dwarf1 Bauble1", "enter Goal Bauble1");
        Assert.Equal(1, Get<Goal>("Goal").RemainingPickups);
        Assert.Null(bauble.transform.parent);
        Assert.True(Get<Player>("Dwarf1").CanPickUp);
        Assert.False(bauble.TriggerBox.enabled);
        // The dropped bauble stays kinematic for 12 frames, then falls and settles at 0 within 30
        // more, kinematic again with its box off.
        Assert.True(body.isKinematic);
        Run("frames 12");
        Assert.False(body.isKinematic);
        Assert.True(bauble.transform.position.y < 1);
        Run("frames 30");
        Assert.True(body.isKinematic);
        Assert.False(bauble.Box.enabled);
        Assert.Equal(0, bauble.transform.position.y);
        // The second delivery completes the level, going to the transition.
        Run("enter Dwarf1 Bauble2", "enter Goal Bauble2", "frames 1");
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void DeathZoneRestartsTheLevel()
    {
        Level();
        // A dwarf entering and a rock leaving each reload the level; with the first load, "scene
        // 2" is printed three times.
        Run("enter DeathZone Dwarf1", "exit DeathZone Rock");
        Assert.Equal(3, Regex.Matches(Printed, "scene 2").Count);
    }

    [Fact]
    public void EndingReturnsToTheMenuOnAnyKey()
    {
        Load(3);
        Run("frames 1");
        Assert.Equal(3, ActiveScene);
        // Any key ends it; Space is used here.
        Run("key Space", "frames 1");
        Assert.Contains("The end!", Printed);
        Assert.Equal(0, ActiveScene);
    }
}
