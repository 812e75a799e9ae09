using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// this class/file is used to enable a player to finish the game
/// </summary>
public class EndingScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Any held key returns to scene 0 on the first frame this runs.
		if(Input.anyKey)
        {
            Debug.Log("The end!");
            //Return to main menu (finish game)
            SceneManager.LoadScene(0);
        }
	}
}
