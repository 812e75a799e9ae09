using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This class/file handles the "goal" of the level. Counts the pickups delivered to the goal
/// and checks if the level is over. Delivered pickups are released from the player
/// and dropped onto the stage.
/// </summary>
public class Goal : MonoBehaviour {

    /// <summary>
    /// Variable to count the remaining pickups
    /// </summary>
    public int RemainingPickups;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        //if there's no pickups left, level is to be finished
		if(RemainingPickups == 0)
        {
            // Checked every frame; a count that starts at 0 completes the level at once, and a
            // count below zero never does.
            GameObject.Find("SceneManager").GetComponent<SceneManagerScript>().Completelevel();
        }
	}

    /// <summary>
    /// Method to handle the player interacting with the object
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        //only execute this if the collided object is a pickup
        if(other.CompareTag("Pickup"))
        {
            //once the bauble is delivered, lose one pickup from the count
            RemainingPickups--;

            //Make the visual not parented to the "holder", no longer holds it.
            other.gameObject.transform.parent = null;

            //activate the collider so the ground can interact with it
            other.gameObject.GetComponent<Pickupable>().Box.enabled = true;

            //keep the rigidbody kinematic for now and use gravity so it can interact with the ground
            other.gameObject.GetComponent<Pickupable>().GetComponent<Rigidbody>().isKinematic = true;
            // With isKinematic true, gravity has no effect until DelayedDrop turns kinematic off.
            other.gameObject.GetComponent<Pickupable>().GetComponent<Rigidbody>().useGravity = true;

            //permits the holder to pick up another bauble
            other.gameObject.GetComponent<Pickupable>().Holder.GetComponent<Player>().CanPickUp = true;

            //disables the "removal" box 
            other.gameObject.GetComponent<Pickupable>().TriggerBox.enabled = false;

            //delay the drop so its not odd to look at.
            StartCoroutine(DelayedDrop(other.gameObject));
        }
    }

    /// <summary>
    /// Delay drop when entering the goal to make it not look odd
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    IEnumerator DelayedDrop(GameObject obj)
    {
        // First delay is 0.1 seconds; the pickup then falls under physics for 0.5 seconds before
        // it is frozen again.
        yield return new WaitForSeconds(0.1f);

        // z is forced to 0 so the drop stays on the players' plane.
        obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 0);
        obj.GetComponent<Rigidbody>().isKinematic = false;

        yield return new WaitForSeconds(0.5f);

        obj.GetComponent<Rigidbody>().isKinematic = true;
        // The box is disabled again only after it lands, so it blocks nothing afterwards.
        obj.GetComponent<Pickupable>().Box.enabled = false;

    }
}
