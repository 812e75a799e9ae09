using UnityEngine;

/// <summary>
/// This class/file will be used to handle the ladders' logic
/// </summary>
public class Ladder : Fixables
{
    /// <summary>
    /// Variable that holdes the "Ladder" args for the player's dynamic interacts
    /// </summary>
    public GameObject IgnoreCollision;

    /// <summary>
    /// Animator that holds the ladder.
    /// </summary>
    public Animator anim;

    /// <summary>
    /// Top and Bottom limits of the ladder. Used for the player's dynamic interacts.
    /// </summary>
    public BoxCollider TopLimit, BottomLimit;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //if the fixable is fixed, enable the top and bottom limits. If not, disable them.
        if (Fixed)
        {
            // The limits exist only while fixed, matching the climb rules that require Fixed.
            TopLimit.enabled = true;
            BottomLimit.enabled = true;
            anim.SetBool("Fixed", true);
        }
        else
        {
            TopLimit.enabled = false;
            BottomLimit.enabled = false;
            anim.SetBool("Fixed", false);
        }
    }
}
