using UnityEngine;

/// <summary>
/// This class/file handles the baubles that the players will need to pick up
/// </summary>
public class Pickupable : MonoBehaviour {
    /// <summary>
    /// Box collider that we'll hold
    /// </summary>
    public BoxCollider Box;

    /// <summary>
    /// Which player holds this?
    /// </summary>
    public GameObject Holder;

    /// <summary>
    /// This box is to check if the player has left THE GOAL
    /// </summary>
    public BoxCollider TriggerBox;

    /// <summary>
    /// Pickups
    /// </summary>
    public GameObject[] PickupMeshes;
    public GameObject MeshHolder;

    public bool PickedUp;


    // Use this for initialization
    void Awake () {
        PickedUp = false;

	}
	
	void Start () {
		
	}

    private void Update()
    {
        
    }
}
