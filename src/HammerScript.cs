using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class/file is used to handle when the "HammerBox" interacts with a destructible.
/// </summary>
public class HammerScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Method to handle when the hammer hits a "Destructible" that breaks on impact
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        //only execute this if the collided object is destructible
        if(other.CompareTag("Destructible"))
        {
            //its not anymore, disable it so the player doesnt get any more trouble
            other.GetComponent<Collider>().enabled = false;

            //play the destroy animation
            other.GetComponent<Animator>().SetBool("Destroy", true);
        }
    }

    /// <summary>
    /// After 0.1 seconds, disable the hammer, so it doesnt infinitely break stuff.
    /// </summary>
    void OnEnable()
    {
        // OnEnable runs on every activation, so each HammerFunction gives a new 0.1 second window
        // to hit.
        StartCoroutine(DisableHammer());
    }

    /// <summary>
    /// Coroutine to disable the hammer after a tiny bit
    /// </summary>
    /// <returns></returns>
    IEnumerator DisableHammer()
    {
        yield return new WaitForSeconds(0.1f);
        // Deactivation also stops this coroutine; the next enable restarts it.
        gameObject.SetActive(false);
    }
}
