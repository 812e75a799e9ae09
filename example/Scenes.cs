// The engine's part: builds the objects of each build scene in plain code, no scene files and no
// art (a clip is an AudioClip with a name). Objects stand apart along x on the ground.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Shared by every Make call that has no parent. Each such root object advances it by two, so
    /// it sets where the next root object stands along x.
    /// </summary>
    static float nextX;

    public static void Build(int buildIndex)
    {
        // Reset so each scene lays its root objects out from the same start. The first root object
        // lands at x=2 rather than continuing from the previous scene's last x.
        nextX = 0;
        // An index other than 0 to 3 builds nothing but is still logged below.
        switch (buildIndex)
        {
            case 0: // the main menu; the panels are active at load
                Make("MainPanel");
                Make("HelpPanel");
                Make("CreditsPanel");
                Make("MainMenu").AddComponent<MainMenuScript>();
                break;
            case 1: // the train transition
                Make("Canvas");
                var train = Make("Train").AddComponent<Animator>();
                // The transition script gets the Animator that lives on the Train object, not one
                // of its own.
                Make("Transition").AddComponent<SceneChangeScript>().anim = train;
                break;
            case 2:
                Level();
                break;
            case 3: // the ending, after the last level
                Make("Ending").AddComponent<EndingScript>();
                break;
        }
        Console.WriteLine("scene " + buildIndex);
    }

    static void Level()
    {
        var manager = Make("SceneManager");
        manager.AddComponent<SceneManagerScript>();
        // The Canvas is a child of the manager, so it stands at the manager's position and does
        // not advance nextX. It starts inactive.
        Make("Canvas", manager).SetActive(false);

        // Root positions in this level run SceneManager x=2, Dwarf1 x=4, Dwarf2 x=6, Dwarf3 x=8,
        // Dwarf4 x=10, Ladder x=12. Child objects in between do not take a slot.
        Dwarf(1, Fixables.E_Color.Red);
        var hammerer = Dwarf(2, Fixables.E_Color.Blue);
        // Only dwarf 2 gets a HammerBox. It is a child of that dwarf and starts inactive.
        hammerer.HammerBox = Make("HammerBox", hammerer.gameObject);
        hammerer.HammerBox.SetActive(false);
        hammerer.HammerBox.AddComponent<HammerScript>();
        hammerer.HammerBox.AddComponent<BoxCollider>();
        Dwarf(3, Fixables.E_Color.Green);
        Dwarf(4, Fixables.E_Color.Yellow);

        var ladder = Fixable<Ladder>("Ladder", Fixables.E_Color.Red);
        // This returns the Animator that Fixable added to the same object.
        ladder.anim = ladder.GetComponent<Animator>();
        ladder.IgnoreCollision = Collider<BoxCollider>("LadderBody", ladder.gameObject);
        ladder.TopLimit = Make("TopLimit", ladder.gameObject).AddComponent<BoxCollider>();
        ladder.BottomLimit = Make("BottomLimit", ladder.gameObject).AddComponent<BoxCollider>();
        ladder.gameObject.AddComponent<AudioSource>();
        var ladderSounds = ladder.gameObject.AddComponent<LadderSound>();
        ladderSounds.FixLaddersound = Clip("FixLadder");
        ladderSounds.DestroyLaddersound = Clip("DestroyLadder");

        var bridge = Fixable<Bridge>("Bridge", Fixables.E_Color.Blue);
        bridge.anim = bridge.GetComponent<Animator>();
        bridge.bridge = Collider<BoxCollider>("BridgeBody", bridge.gameObject);
        bridge.RightSide = Collider<BoxCollider>("RightSide", bridge.gameObject);
        bridge.LeftSide = Collider<BoxCollider>("LeftSide", bridge.gameObject);

        var ramp = Fixable<Ramp>("Ramp", Fixables.E_Color.Green);
        ramp.anim = ramp.GetComponent<Animator>();
        ramp.Top = Collider<MeshCollider>("Top", ramp.gameObject);
        ramp.Middle = Collider<MeshCollider>("Middle", ramp.gameObject);
        ramp.Bottom = Collider<MeshCollider>("Bottom", ramp.gameObject);

        var stairs = Fixable<Stairs>("Stairs", Fixables.E_Color.Yellow);
        stairs.Box = Make("Steps", stairs.gameObject);

        var goal = Make("Goal");
        // The count of 2 equals the number of baubles the loop below creates, so the two must be
        // changed together.
        goal.AddComponent<Goal>().RemainingPickups = 2;
        goal.AddComponent<BoxCollider>();

        for (var i = 1; i <= 2; i++)
        {
            var bauble = Make("Bauble" + i);
            bauble.tag = "Pickup";
            bauble.AddComponent<Rigidbody>();
            var pickup = bauble.AddComponent<Pickupable>();
            // AddComponent called twice gives two separate BoxColliders. Box holds the first one
            // and TriggerBox holds the second.
            pickup.Box = bauble.AddComponent<BoxCollider>();
            pickup.TriggerBox = bauble.AddComponent<BoxCollider>();
        }

        var deathZone = Make("DeathZone");
        deathZone.AddComponent<DeathZone>();
        deathZone.AddComponent<BoxCollider>();

        var rock = Make("Rock");
        rock.tag = "Destructible";
        rock.AddComponent<Destructible>();
        rock.AddComponent<BoxCollider>();
        rock.AddComponent<Animator>();
    }

    // A dwarf of one colour, with a hand one unit up and a model that turns.
    static Player Dwarf(int number, Fixables.E_Color color)
    {
        var dwarf = Make("Dwarf" + number);
        dwarf.tag = "Player";
        dwarf.AddComponent<CharacterController>();
        var anim = dwarf.AddComponent<Animator>();
        dwarf.AddComponent<AudioSource>();
        var player = dwarf.AddComponent<Player>();
        player.PlayerNumber = number;
        player.PlayerColor = color;
        player.pickupsound = Clip("Pickup");
        player.HandHolding = Make("Dwarf" + number + "Hand", dwarf);
        // The hand starts at the dwarf's position and is then raised one unit, so Dwarf1 at
        // (4,0,0) has its hand at (4,1,0).
        player.HandHolding.transform.position += new Vector3(0, 1, 0);
        var control = dwarf.AddComponent<CharacterControl>();
        control.anim = anim;
        control.Dwarf1 = Make("Dwarf" + number + "Model", dwarf);
        dwarf.AddComponent<WalkSound>().WalkSounds = Clip("Step");
        return player;
    }

    // A fixable with its own collider and animator, and a trigger child whose checker points at it.
    static T Fixable<T>(string name, Fixables.E_Color color) where T : Fixables, new()
    {
        var fixable = Make(name);
        fixable.AddComponent<BoxCollider>();
        var script = fixable.AddComponent<T>();
        script.E_Fixable = color;
        fixable.AddComponent<Animator>();
        var trigger = Make(name + "Trigger", fixable);
        trigger.AddComponent<BoxCollider>();
        // Parent is the fixable object itself, one level up from the trigger.
        trigger.AddComponent<ColliderChecker>().Parent = fixable;
        return script;
    }

    /// <summary>
    /// This returns the child GameObject that carries the collider, not the collider component, so
    /// the fields assigned from it hold objects.
    /// </summary>
    static GameObject Collider<T>(string name, GameObject parent) where T : Collider, new()
    {
        var child = Make(name, parent);
        child.AddComponent<T>();
        return child;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // A root object goes two units along x from the last; a child stands at its parent.
    static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        // UnityEngine.Object converts to false when it is null or destroyed. Either case builds a
        // root object.
        if (parent)
        {
            // The position is copied before the parent is assigned. Assigning transform.parent
            // keeps the world position, so the child ends up exactly on its parent.
            made.transform.position = parent.transform.position;
            made.transform.parent = parent.transform;
        }
        else made.transform.position = new Vector3(nextX += 2, 0, 0);
        return made;
    }
}
