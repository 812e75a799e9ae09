using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Trigger zone on a fixable. Each frame a player stays inside, the input decides: vertical input
/// on a fixed ladder climbs, horizontal input leaves, and no input on the ground fixes.
/// </summary>
public class ColliderChecker : MonoBehaviour {
    public GameObject Parent;
    public Fixables.E_Color ParentColor;
    public bool CanActivateHere;
    GameObject Land;
    // Use this for initialization
    void Start()
    {
        //if the parent is ladder, set parents ignore collision set to the ladder's.
        if (Parent.GetComponent<Ladder>())
        {
            // For a ladder, the collider ignored while climbing is the IgnoreCollision object's,
            // not the parent's.
            Land = Parent.GetComponent<Ladder>().IgnoreCollision;
        }
        else
        {
            //if not, set itself to this collider
            Land = Parent;
        }
        //the trigger color is the color of the parent
        ParentColor = Parent.GetComponent<Fixables>().E_Fixable;
    }

    /// <summary>
    /// Runs every physics step while a player stays inside, so EnterFix is called again on every
    /// step the conditions still hold.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        //if player enters, check if the player "touched" the parent
        if (other.CompareTag("Player"))
        {
            //if player is touching vertical axis while above vertical collider
            //this also handles when the player is on a ladder and he interacts with anything that isnt a ladder.
            if(Input.GetAxis(other.GetComponent<CharacterControl>().vertical) !=0  && Parent.GetComponent<Fixables>().Fixed)
            {
                //player leaves current fix (for the ladder special case)
                other.GetComponent<CharacterControl>().LeaveFix(Parent);

                //is ladder
                if (Parent.GetComponent<Ladder>())
                {
                    //enters the ladder
                    other.GetComponent<CharacterControl>().EnterClimb(Land.GetComponent<Collider>(), Parent);
                }
                
            }
            //the player interacts with the horizontal axis (A or D) 
            //method used for when the player is interacting with the vertical collider or the fixable box collider
            else if(Input.GetAxis(other.GetComponent<CharacterControl>().horizontal) != 0)
            {
                //if collider, leave fix
                //if ladder, leave fix and leave climb
                other.GetComponent<CharacterControl>().LeaveFix(Parent);
                // Called for every fixable, not only ladders, so Land must always have a Collider.
                other.GetComponent<CharacterControl>().LeaveClimb(Land.GetComponent<Collider>());
            }
            //if player is not interacting with the vertical axis
            //this also accomodates when the player is using the ladder and he interacts with a collider that isnt a ladder
            else if(Input.GetAxis(other.GetComponent<CharacterControl>().vertical) == 0 && other.GetComponent<CharacterControl>().GetComponent<CharacterController>().isGrounded)
            {
                //if the player is touching the same color
                if (other.GetComponent<Player>().PlayerColor == ParentColor)
                    //enter fix
                    other.GetComponent<CharacterControl>().EnterFix(Parent);
               
            }
        }
    }
}
