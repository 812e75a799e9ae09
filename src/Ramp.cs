using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class/file will be used to handle the ramp
/// </summary>
public class Ramp : Fixables {
    public GameObject Top;
    public GameObject Middle;
    public GameObject Bottom;

    public Animator anim;

    void Start () {
		
	}
	
	void Update () {

        //If fixed, ramp is walkable
        //if not fixed, ramp is not walkable
        if (Fixed)
        {
            //delay the fix to not make the animation clip with the collider
            StartCoroutine(DelayedFix());
            anim.SetBool("Fixed", true);
        }
        else
        {
            // Breaking the ramp clears the colliders at once and stops any pending DelayedFix.
            StopAllCoroutines();
            Top.GetComponent<MeshCollider>().enabled = false;
            Middle.GetComponent<MeshCollider>().enabled = false;
            Bottom.GetComponent<MeshCollider>().enabled = false;
            anim.SetBool("Fixed", false);
        }
	}

    /// <summary>
    /// Delayes the fix to make the animation clip less frequently
    /// </summary>
    /// <returns></returns>
    IEnumerator DelayedFix()
    {
        yield return new WaitForSeconds(0.3f);
        Top.GetComponent<MeshCollider>().enabled = true;
        Middle.GetComponent<MeshCollider>().enabled = true;
        Bottom.GetComponent<MeshCollider>().enabled = true;
    }
}
