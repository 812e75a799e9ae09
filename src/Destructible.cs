using UnityEngine;
/// <summary>
/// This class/file marks an object as destructible
/// </summary>
public class Destructible : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
