// The rules and branches the jobs rest on, grouped by part.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    // Fixing

    [Fact]
    public void AnotherColourFixesNothing()
    {
        Level();
        // Dwarf1 alone in the bridge trigger must leave the bridge unfixed and Dwarf1 still
        // walking.
        Run("stay BridgeTrigger Dwarf1");
        Assert.False(Get<Bridge>("Bridge").Fixed);
        Assert.Equal(CharacterControl.State.Walk, Get<CharacterControl>("Dwarf1").state);
    }

    [Fact]
    public void LeavingBreaksOnlyOnesOwnColourAndNeverPlayerThrees()
    {
        Level();
        // Dwarf1 fixes the ladder, then Dwarf2 stays in the same trigger while pushing its
        // horizontal axis, and the ladder must still be fixed afterwards.
        Run("stay LadderTrigger Dwarf1", "axis Horizontal2 1", "stay LadderTrigger Dwarf2");
        Assert.True(Get<Ladder>("Ladder").Fixed);
        // The same pattern for Dwarf3 on the ramp: it returns to walking, yet the ramp stays
        // fixed.
        Run("stay RampTrigger Dwarf3", "axis Horizontal3 1", "stay RampTrigger Dwarf3");
        Assert.Equal(CharacterControl.State.Walk, Get<CharacterControl>("Dwarf3").state);
        Assert.True(Get<Ramp>("Ramp").Fixed);
    }

    [Fact]
    public void PlayerThreeBreaksItsPreviousFixWhenItFixesAgain()
    {
        Level();
        Run("stay RampTrigger Dwarf3");
        // Recolouring Dwarf3 between its two fixes lets it fix the stairs, and that second fix
        // must unfix the ramp.
        Get<Player>("Dwarf3").PlayerColor = Fixables.E_Color.Yellow;
        Run("stay StairsTrigger Dwarf3");
        Assert.False(Get<Ramp>("Ramp").Fixed);
        Assert.True(Get<Stairs>("Stairs").Fixed);
    }

    // Moving, climbing and slamming

    [Fact]
    public void OnlyPlayerOneJumps()
    {
        Level();
        // After W and five frames only Dwarf1 has risen, and the others must sit at exactly zero
        // height.
        Run("key W", "frames 5");
        Assert.True(Host.Find("Dwarf1").transform.position.y > 0);
        foreach (var name in new[] { "Dwarf2", "Dwarf3", "Dwarf4" })
            Assert.Equal(0, Host.Find(name).transform.position.y);
    }

    [Fact]
    public void LadderBrokenUnderTheClimberPutsItBackToWalking()
    {
        Level();
        var climber = Get<CharacterControl>("Dwarf2");
        // Dwarf1 fixes the ladder so Dwarf2 can climb it for ten frames.
        Run("stay LadderTrigger Dwarf1", "axis Vertical2 1", "stay LadderTrigger Dwarf2", "frames 10");
        // Dwarf1 now leaves while pushing its horizontal axis, which must break the ladder under
        // the climber.
        Run("axis Horizontal1 1", "stay LadderTrigger Dwarf1", "frames 1");
        Assert.False(Get<Ladder>("Ladder").Fixed);
        Assert.Equal(CharacterControl.State.Walk, climber.state);
        Assert.Equal(0, climber.gameObject.layer);
        // Thirty frames are enough for the climber to drop back to zero height.
        Run("frames 30");
        Assert.Equal(0, climber.transform.position.y);
    }

    [Fact]
    public void NoSlamWhileFixingOrClimbing()
    {
        Level();
        var hammerer = Get<CharacterControl>("Dwarf2");
        // One frame in the bridge trigger puts Dwarf2 into fixing, so U must not show the hammer
        // box.
        Run("stay BridgeTrigger Dwarf2", "frames 1", "key U", "frames 2");
        Assert.Equal(CharacterControl.State.Fix, hammerer.state);
        Assert.False(Active("HammerBox"));
        // The axis is reset to zero so the climb below starts from rest.
        Run("axis Horizontal2 1", "stay BridgeTrigger Dwarf2", "axis Horizontal2 0");
        Run("stay LadderTrigger Dwarf1", "axis Vertical2 1", "stay LadderTrigger Dwarf2", "frames 1", "key U", "frames 2");
        Assert.Equal(CharacterControl.State.Ladder, hammerer.state);
        Assert.False(Active("HammerBox"));
    }

    // Picking up

    [Fact]
    public void CarriedBaubleOrCarryingDwarfTakesNothing()
    {
        Level();
        // Dwarf1 takes Bauble1, then Dwarf2 touches the held Bauble1 and the carrying Dwarf1
        // touches Bauble2.
        Run("enter Dwarf1 Bauble1", "enter Dwarf2 Bauble1", "enter Dwarf1 Bauble2");
        Assert.Same(Host.Find("Dwarf1"), Get<Pickupable>("Bauble1").Holder);
        Assert.True(Get<Player>("Dwarf2").CanPickUp);
        Assert.False(Get<Pickupable>("Bauble2").PickedUp);
        // Exactly one pickup sound may be printed.
        Assert.Single(Regex.Matches(Printed, "sound Pickup"));
    }

    // Scenes

    [Fact]
    public void TransitionAfterALevelHidesTheCanvasAndGoesToTheNextScene()
    {
        // The stored scene 2 is the level just finished, and scene 3 is expected at the end.
        PlayerPrefs.SetInt("CurrentScene", 2);
        Load(1);
        Run("frames 130");
        Assert.False(Active("Canvas"));
        // Any one of the lines may appear anywhere in the output, with the question marks escaped.
        Assert.Matches("R: Maybe this time\\?|B: Bwahahaha!|G: Is that a loose screw\\?|Y: Yippii!|R: Let's get to it!|B: Time for sing a along!|G: Emerald Splash!|Y: Jinx", Printed);
        // A Space press this early must not start the crash.
        Run("key Space", "frames 1");
        Assert.False(Get<Animator>("Train").GetBool("Crash"));
        Run("frames 60", "key Space", "frames 190");
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void Fire2DoesNothingUnlessPaused()
    {
        Level();
        Run("button Fire2", "frames 1");
        Assert.Equal(2, ActiveScene);
        // Pausing and then continuing must still leave Fire2 without effect.
        Run("button pause", "frames 1", "call SceneManager ContinueButton", "button Fire2", "frames 1");
        Assert.Equal(2, ActiveScene);
    }
}
