using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class/file handles the player's character movements
/// </summary>
public class CharacterControl : MonoBehaviour
{

    //Variables=============================================
    //speed of the player
    public float speed = 3;
    //speed when the player jumps
    public float jumpSpeed = 15;
    //speed when moving on ladders
    public float climbSpeed = 1;
    //how fast the player falls
    public float gravity = 40;
    //reference to the mesh/model of the player, will be used to turn.
    public GameObject Dwarf1;
    //holds the movementDirection of the player
    private Vector3 moveDirection = Vector3.zero;
    //animator component of the player
    public Animator anim;
    //character controller component of the player
    private CharacterController controller;
    //the current gravity of the player
    private float GravityMain;
    //the character's external momentum
    private Vector3 characterVelocityMomentum;
    //the character vertical velocity
    private float characterVelocityY;

    //bool to check if the player can jump
    public bool CanJump = true;

    //set the axis names that will be used in Input.GetAxis().
    //This is done dynamically so players can be set into devices
    //regardless of input order.
    public string horizontal;
    public string vertical;

    //holds the current fixable thats being fixed by the player
    public GameObject CurrentFixable;
    //holds the reference to the last fixed fixable
    public GameObject GreenFix;

    //holds the reference to the climbing ladder
    private GameObject climbingLadder;

    //Booleans used to check turning input.
    bool TurnRight;
    bool TurnLeft;

    float moveX;

    Quaternion turn;

    /// <summary>
    /// 
    /// //the state of the character control
    /// 
    /// State diagram:
    /// 
    /// Walk-----
    /// "Normal" |-------------Hammer----> Slam-----> Walk
    ///   ^      |
    ///   |      |-----Fix/Climb/Ladder---> Fix/Climb/Ladder-----> Walk
    /// 
    /// 
    /// Walk:
    ///     -Can be refered as "Normal" state"
    ///     -Default state of the player
    ///     -Can move with GetAxis in the horizontal axis.
    /// 
    /// Slam:
    ///     -Player will attempt to slam on the ground.
    /// 
    /// Fix/Climb/Ladder:
    ///     -Player can fix or climb objects or ladders
    ///     -Uses GetAxis in the vertical axis
    /// 
    /// </summary>
    public enum State
    {
        Walk, Ladder, Fix, Slam
    }

    //each of the character's state
    public State state;

	// Use this for initialization
	void Start () {
        //Store the player's gravity
        GravityMain = gravity;
        //Set each axis according to the PlayerNumber of the player
        horizontal = "Horizontal" + GetComponent<Player>().PlayerNumber;
        vertical = "Vertical" + GetComponent<Player>().PlayerNumber;
        //Get the character controller of the player.
        controller = GetComponent<CharacterController>();
	}
	
    //state machine:
    //Each switch-case does a certain set of methods that depends on the character's state
	void Update () {
        // Only Walk applies gravity and horizontal input; in Ladder, Fix and Slam the character is
        // moved only by Climb or not at all.
        switch (state)
        {
            case State.Walk:
                HandleCharacterMovement(); //handle input movement
                HandleTurning(); //handle turning the player's model
                KeepInMiddle(); //keeps the player in middle of the line
                HandleAnimation(); //handles that character's animation
                break;
            case State.Ladder:
                Climb(); //handles input climbing
                KeepInMiddle();
                HandleAnimation();
                CheckIfFixed(); //checks if the ladder is fixed/broken
                break;
            case State.Fix:
                KeepInMiddle();
                HandleAnimation();
                break;
            case State.Slam:
                KeepInMiddle();
                HandleAnimation();
                break;
        }

    }

    /// <summary>
    /// Method that handles the character's movement
    /// </summary>
    void HandleCharacterMovement()
    {
        //Move the player according to the left and right axis using Input.GetAxis
        //Return either -1, 1 or 0 depending on where the player is pressing
        moveX = Input.GetAxisRaw(horizontal);

        //Transform is the player, "right" is the right direction of the player
        //moveX depends which direction the player is moving depending on the radian value
        //multiply it by speed cause i am too lazy to change inspector values.
        Vector3 moveDir = transform.right * moveX * speed;

        //Jumping dependent on jump key (W) (Test inputjump method)
        //Also check if the player is P1 as only P1 handles jumping.
        if (controller.isGrounded && CanJump && GetComponent<Player>().PlayerNumber == 1)
        {
            //make falling speed 0 so the player creates zero property before jumping
            characterVelocityY = 0;

            //if player's jump input is true, set the player's falling speed to jumpSpeed varibale 
            //the player will experience the velocity changes due to gravity
            if (TestInputJump())
            {
                //set the player's vertical speed to the jump speed
                characterVelocityY = jumpSpeed;
            }
        }

        //The player is falling with speed
        //Gravity is handled in this method
        //Since gravity isnt handled in the gameobject's transform.position variable, there is no limit to the player
        //"falling"
        characterVelocityY += -GravityMain * Time.deltaTime;

        //the player's y movement set to falling speed
        moveDir.y = characterVelocityY;

        //add any external force to the player's vector 3 speed (like an explosion or wind)
        moveDir += characterVelocityMomentum;

        //move the player using the character controller's move method
        controller.Move(moveDir * Time.deltaTime);

        //handling external forces
        if (characterVelocityMomentum.magnitude > 0f)
        {
            //slow down the characterVelocityMomentum in speed 3 (1 unit per 3 meters)
            float slowDown = 3f;

            // Exponential decay: at 60 fps each frame keeps about 95% of the momentum (1 - 3/60),
            // so it shrinks but never reaches zero by itself.
            characterVelocityMomentum -= characterVelocityMomentum * slowDown * Time.deltaTime;

            //stop the vector from slowing down entirely
            if (characterVelocityMomentum.magnitude < 0f)
            {
                // A magnitude is never negative, so this branch cannot run.
                characterVelocityMomentum = Vector3.zero;
            }
        }
        
    }

    /// <summary>
    /// Method that keeps the player to the right "line" to avoid extreme forces going in the z axis of the player
    /// </summary>
    void KeepInMiddle()
    {
        // Runs every frame in all states, so any push along z is undone before the next frame.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }

    /// <summary>
    /// Method that rotates the 3d model of the dwarf towards the direction he's moving
    /// </summary>
    void HandleTurning()
    {
        if (moveX > 0)
        {
            turn = Quaternion.Euler(0, 0, 0);
            // Lerp with t = deltaTime*5 eases toward the target each frame rather than snapping;
            // with no input the model keeps its last facing.
            Dwarf1.transform.rotation = Quaternion.Lerp(Dwarf1.transform.rotation, turn, Time.deltaTime * 5);
        }
        else if (moveX < 0)
        {
            turn = Quaternion.Euler(0, -180, 0);
            Dwarf1.transform.rotation = Quaternion.Lerp(Dwarf1.transform.rotation, turn, Time.deltaTime * 5);
        }
    }

    /// <summary>
    /// Method to check if the player input jumped
    /// </summary>
    /// <returns></returns>
    bool TestInputJump()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            return true;
        }
        else
            return false;
    }

    
    /// <summary>
    /// Method that handles the player's animations
    /// </summary>
    void HandleAnimation()
    {
        // Branch order sets priority: ladder, then fix, then walking, then airborne, then idle.
        if (state == State.Ladder && state != State.Fix)
        {
            anim.SetBool("Climbing", true);
            anim.SetBool("Jumping", false);
            anim.SetBool("Walking", false);
            anim.SetBool("Fixing", false);
        }
        else if(state == State.Fix && state != State.Ladder)
        {
            anim.SetBool("Climbing", false);
            anim.SetBool("Jumping", false);
            anim.SetBool("Walking", false);
            anim.SetBool("Fixing", true);
        }
        else if (moveX != 0 && state != State.Ladder)
        {
            anim.SetBool("Climbing", false);
            anim.SetBool("Jumping", false);
            anim.SetBool("Walking", true);
            anim.SetBool("Fixing", false);
        }
        else if (!controller.isGrounded && state != State.Ladder)
        {
            // Walking is left untouched here, so it keeps whatever the previous frame set.
            anim.SetBool("Climbing", false);
            anim.SetBool("Jumping", true);
            anim.SetBool("Fixing", false);
        }
        else
        {
            anim.SetBool("Climbing", false);
            anim.SetBool("Jumping", false);
            anim.SetBool("Walking", false);
            anim.SetBool("Fixing", false);
        }
        
    }


/// <summary>
/// Method that handles players climbing
/// </summary>
    void Climb()
    {
        //if ladder is broken while the player is climbing it, the player can no longer climb and the climb gets disabled
        if(!CurrentFixable.GetComponent<Fixables>().Fixed)
        {
            // Needs CurrentFixable to carry a Ladder; a fixable without one throws here.
            LeaveClimb(CurrentFixable.GetComponent<Ladder>().IgnoreCollision.GetComponent<Collider>());
        }
        else
        {
            //set gravity to 0 as the player doesnt need gravity while on ladder
            GravityMain = 0;

            //move character on y axis
            Vector3 charMove = Vector3.zero;

            //set the character speed to 0 when on ladder
            characterVelocityY = 0;

            //the player's y velocity is the climbing speed multiplied by the vertical axis (W or S)
            characterVelocityY = climbSpeed * Input.GetAxis(vertical);

            //the player's y movement is the player's y velocity (Again, since gravity is 0)
            //the player's y position wont go on an upward trajectory, unlike the "jump".
            charMove.y = characterVelocityY;

            //move the player
            controller.Move(charMove * Time.deltaTime);

            //player does not climb
            if (characterVelocityY == 0)
            {
                // The animation speed sign follows the direction of the vertical axis: 0 stops, -2
                // plays backward, 2 plays forward.
                anim.SetFloat("ClimbSpeed", 0);
            }
            //player climbs down
            else if(characterVelocityY < 0)
            {
                anim.SetFloat("ClimbSpeed", -2);
            }
            //player climbs up
            else
            {
                anim.SetFloat("ClimbSpeed", 2);
            }

            //Make sure player is not rotating in an odd way while on ladder, rotate him forward
            Dwarf1.transform.rotation = Quaternion.Lerp(Dwarf1.transform.rotation, Quaternion.Euler(0, -90, 0), 1);

            //Keep the player in place, his x axis matches that of the ladder (Sometimes he floats, nothing main)
            transform.position = new Vector3(CurrentFixable.transform.position.x, transform.position.y, transform.position.z);
        }
    }

    /// <summary>
    /// Checks if the ladder the player was climbing on got broken.
    /// </summary>
    void CheckIfFixed()
    {
        // Restores the Walk values without calling LeaveClimb, so the ladder collider stays
        // ignored and the layer stays unchanged.
        if (!CurrentFixable.GetComponent<Fixables>().Fixed)
        {
            state = State.Walk;
            GravityMain = gravity;
            CanJump = true;
            anim.SetFloat("ClimbSpeed", 2);
        }
    }

    /// <summary>
    /// Lets the player leave the climb functions, changes the gravity and velocity
    /// </summary>
    /// <param name="collider"></param>
    public void LeaveClimb(Collider collider)
    {
        //change layer of the player
        gameObject.layer = 0;

        //Stop ignoring ladder's collider to interact with it
        Physics.IgnoreCollision(controller, collider, false);

        //gravity returns to original value
        GravityMain = gravity;

        //If the player is not slamming, the player is back to walk state
        if (state != State.Slam)
            state = State.Walk;

        // Climbing and fixing both end here; a slam keeps its state so its coroutine can finish
        // it.
        CanJump = true;

        anim.speed = 1;
    }

    /// <summary>
    /// Lets the player enter climbing state, enables y-movement
    /// </summary>
    /// <param name="collider"></param>
    /// <param name="climbable"></param>
    public void EnterClimb(Collider collider, GameObject climbable)
    {
        //set the player's layer, mainly to change the animator's states
        gameObject.layer = 11;

        //set the player's fixable to the object that he interacted width
        CurrentFixable = climbable;

        //ignore the collider of the ladder
        Physics.IgnoreCollision(controller, collider); 

        //gravity to 0
        GravityMain = 0;

        //character's state is ladder
        state = State.Ladder;

        //cant jump anymore
        CanJump = false;
    }

    /// <summary>
    /// Lets the player leave the fix state and breaks the fixable if it has the player's color
    /// </summary>
    /// <param name="fixable"></param>
    public void LeaveFix(GameObject fixable)
    {
        //change layer of the player
        gameObject.layer = 0;
        //if player not slamming, player is on the walk state
        if (state != State.Slam)
            state = State.Walk;

        //If the fixable has the player's color and the player is not PlayerNumber == 3, the fixable gets broken
        if (fixable.GetComponent<Fixables>().E_Fixable == GetComponent<Player>().PlayerColor && GetComponent<Player>().PlayerNumber !=3)
        {
            // Only the fixer's own colour breaks on leaving; player 3 never breaks one this way.
            fixable.GetComponent<Fixables>().Fixed = false;
        }
    }

    /// <summary>
    /// Fixes the fixable, changes the player's state and lets the player no longer be on an interactive layer
    /// </summary>
    /// <param name="fixable"></param>
    public void EnterFix(GameObject fixable)
    {
        //Checks if the player is PlayerNumer == 3 so the player can break any color (mainly designed for grader's easy test)
        if(GetComponent<Player>().PlayerNumber == 3)
        {
            // Player 3 breaks the last fixable it fixed before fixing the new one, so it holds at
            // most one fix at a time.
            if(GreenFix)
            GreenFix.GetComponent<Fixables>().Fixed = false;
        }

        //behaves like a collider, but this changes the layer to prevent the user from reliteraly jumping
        //on the player and breaking the fix over and over again. Needs more powerful collider checker
        gameObject.layer = 9;

        //state is fix
        state = State.Fix;

        //changes the fixable to be fixed
        fixable.GetComponent<Fixables>().Fixed = true;

        //stores the fixable that was fixed for player usage (to be broken)
        GreenFix = fixable;
    }

    /// <summary>
    /// Used when ending the Slam coroutine. Changes the states
    /// </summary>
    void ExitSlam()
    {
        state = State.Walk;
    }

    //Done for public usage
    public void GoToSlam()
    {
        StartCoroutine(WaitSlam());
    }

    /// <summary>
    /// Courtine used to change the state of the player to "Slam"
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitSlam()
    {
        //Change the state to slam
        state = State.Slam;

        // The slam lasts one second of scaled time, so it is frozen while the game is paused.
        yield return new WaitForSeconds(1);

        //exit the state once the animation is over.
        ExitSlam();
    }

    /// <summary>
    /// Used by the Player script to check if the player is slamming.
    /// </summary>
    /// <returns></returns>
    public bool IfSlam()
    {
        if(state == State.Slam)
        {
            return true;
        }
        return false;
    }
}
