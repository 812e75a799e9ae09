using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class/file will be uesd to handle the bridge logic
/// </summary>

//A Fixable that is a bridge
public class Bridge : Fixables {
    /// <summary>
    /// Animator that holds the bridge.
    /// </summary>
    public Animator anim;

    public GameObject bridge;

    public GameObject RightSide;
    public GameObject LeftSide;


    void Start () {
	}
	
	/// <summary>
	/// Runs every frame with no change check, so the colliders follow Fixed within one frame of it
	/// changing.
	/// </summary>
	void Update () {
        //If fixed, bridge is walkable
        //if not fixed, bridge is not walkable
		if (Fixed)
        {
            // The bridge body and the two side blockers are always toggled opposite ways, so
            // exactly one set is solid each frame.
            anim.SetBool("Fixed", true);
            bridge.GetComponent<BoxCollider>().enabled = true;
            RightSide.GetComponent<BoxCollider>().enabled = false;
            LeftSide.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            anim.SetBool("Fixed", false);
            bridge.GetComponent<BoxCollider>().enabled = false;
            RightSide.GetComponent<BoxCollider>().enabled = true;
            LeftSide.GetComponent<BoxCollider>().enabled = true;
        }
	}

    //delay the fix a tiny bit to make the animation not clip with the collider too much
    IEnumerator DelayedFix()
    {
        // Only waits; nothing is enabled after the wait.
        yield return new WaitForSeconds(0.3f); 
    }
}
