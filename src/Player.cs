using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Player : MonoBehaviour {


    public Fixables.E_Color PlayerColor;
    public bool CanPickUp = true;
    public bool Gravity = true;

    //the hammer box that gets activated if the player ends up hitting something
    public GameObject HammerBox;

    //holds the object that the player is holding
    public GameObject Holding;
    public GameObject HandHolding;

    CharacterControl control;

    //the sound that'll be played when the player picks an object up
    public AudioClip pickupsound;

    //What player Number is this?
    public int PlayerNumber;

    // Use this for initialization
    void Start()
    {

        CanPickUp = true;

        //get the character control of the player
        control = GetComponent<CharacterControl>();
    }

    // Update is called once per frame
    void Update()
    {
        //player 2 can slam the ground with the hammer using the U key
        //The check for climbing/fixing prevents slamming while on a ladder or fixing
        if (Input.GetKeyDown(KeyCode.U) && PlayerNumber == 2 && !control.anim.GetBool("Climbing") && !control.anim.GetBool("Fixing"))
        {
            StartCoroutine(WaitSlam());
        }

        //Last minute fix due to above.
        if (Input.GetKeyDown(KeyCode.W) && PlayerNumber == 1)
            JumpFunction();
    }


    /// <summary>
    /// Checks if the player isn't trying to break a fix when trying to slam
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitSlam()
    {
        // Waits one frame so this frame's climb and fix animator flags are current before
        // checking.
        yield return 0;

        // The IfSlam check stops a second press from restarting the slam while it is still
        // running.
        if (!control.anim.GetBool("Climbing") && !control.anim.GetBool("Fixing") && !control.IfSlam())
        {
            //enable the state slam
            control.GoToSlam();
            //play the hammer animation
            control.anim.Play("Slam");
            //call the hammer function
            Debug.Log("HammerTime");
            HammerFunction();
        }
    }

    /// <summary>
    /// calls the hammerbox
    /// </summary>
    public void HammerFunction()
    {
        HammerBox.SetActive(true);
    }

    public void JumpFunction()
    {
    }


    //basically a collider, but used to make picking up baubles
    private void OnTriggerEnter(Collider other)
    {
        //only execute this if the collided object is a pickup
        if (other.gameObject.CompareTag("Pickup"))
        {
            //stop the player from picking up if the bauble is already grapped
            if (other.gameObject.GetComponent<Pickupable>().PickedUp)
            {
                // Checked before CanPickUp so an already carried pickup cannot be taken by another
                // player.
                return;
            }

            //if the player can't pickup, leave function
            if (!CanPickUp)
                return;

            //play the sound when the player picks up
            GetComponent<AudioSource>().PlayOneShot(pickupsound);

            //set to true cause the bauble in question is being picked up
            other.gameObject.GetComponent<Pickupable>().PickedUp = true;

            //the player himself (this) holds the bauble that collided with him
            Holding = other.gameObject;

            //set the parent to the handholding
            other.gameObject.transform.parent = HandHolding.transform;
            // The position is snapped after parenting so the pickup sits exactly at the hand.
            other.gameObject.transform.position = HandHolding.transform.position;

            //disable the the collider so the player can't interact with it anymore
            other.gameObject.GetComponent<Pickupable>().Box.enabled = false;

            //disable gravity so the bauble doesn't fall..
            other.gameObject.GetComponent<Rigidbody>().useGravity = false;

            //set the player to the holder of the bauble
            other.gameObject.GetComponent<Pickupable>().Holder = this.gameObject;

            //player can't pick up anymore
            CanPickUp = false;
        }
    }
}
