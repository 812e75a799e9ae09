using UnityEngine;
/// <summary>
/// This class/file is used to handle the hammer attack state
/// Not Used Anymore
/// </summary>
public class HammerAttack : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
