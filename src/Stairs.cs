using UnityEngine;
/// <summary>
/// This script handles the stairwell generation
/// </summary>
public class Stairs : Fixables {

    /// <summary>
    /// A gameobject that derrives from "Box"
    /// </summary>
    public GameObject Box;

    //How fast the stairs increase
    float increase = 0.1f;

    //Hide the stairs at the start
	void Start () {
        // A scale of zero hides the stairs until they are fixed.
        Box.transform.localScale = new Vector3(0, 0, 0);

    }
	
	void Update () {
        //if the stairs aren't fixed, leave function
        if (!Fixed)
            return;

        //Increase each step by 0.1f. Not used vector cause its a flat surface
        if (Box.transform.localScale.x < 2)
        {
            Vector3 previousScale = Box.transform.localScale;

            Box.transform.localScale = new Vector3(previousScale.x + increase, previousScale.y + increase, previousScale.z + increase);
        }
	}

    private void OnDisable()
    {
        // Disabling resets the stairs to broken and hidden.
        Fixed = false;
        Box.transform.localScale = new Vector3(0, 0, 0);
    }

    private void OnEnable()
    {
    }
}
