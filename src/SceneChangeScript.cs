using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This class/file will be used to handle the change of levels and log the characters' lines
/// </summary>
public class SceneChangeScript : MonoBehaviour {
    //When we're gonna log the lines (random)
    float randTime;

    //Bool to check if this is the first time the player is gonna play the game
    bool firstTime;

    //holds the reference to the character panel
    GameObject CharPanel;

    //The nextlevel button timer so the player can't skip it
	float timer;

    //Animator of the train's exit
    public Animator anim;

	// Use this for initialization
	void Start () {
        //Load the character panel and randomize the time
        CharPanel = GameObject.Find("Canvas");
        // The int overload excludes the top value, so this is always 1 or 2 seconds.
        randTime = Random.Range(1, 3);

        //Log the lines
        StartCoroutine(LogLineCoroutine());

        //Check if player already played the game
        //This can be enabled and disabled by the Scene Manager script
        if (PlayerPrefs.GetInt("CurrentScene") == 0)
        {
            // CurrentScene is 0 only after the main menu; every level sets it to its own build
            // index.
            firstTime = true;
        }
        else
        {
            firstTime = false;
        }

        //Check if firstTime is true for the character panel thing
        if (firstTime)
        {
            // Find only returns active objects, so the Canvas must start active to be hidden here.
            CharPanel.SetActive(true);
        }
        else
        {
            CharPanel.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        //enable the timer untill it reaches more than 3 seconds
		timer += Time.deltaTime;

        //If the player presses a key for the next scene, the train will exit
        if(Input.anyKey && timer > 3)
        {
            NextLevel();
        }
	}

    /// <summary>
    /// Coroutine that logs a random line of the characters after a random time
    /// </summary>
    /// <returns></returns>
    IEnumerator LogLineCoroutine()
    {
        //randmized time
        yield return new WaitForSeconds(randTime);

        //if this is the 1st time the player level is being accessed
        if (firstTime)
        {
            //first time lines
            List<string> sentences = new List<string>();
            sentences.Add("R: Time for digging!");
            sentences.Add("B: Dig in boys!");
            sentences.Add("G: Onwards my friends!");
            sentences.Add("Y: What could go wrong?");

            // Exclusive top bound, so every sentence index is valid.
            int randList = Random.Range(0, sentences.Count);
            Debug.Log(sentences[randList]);
        }
        //if not, use other lines
        else
        {
            List<string> sentences = new List<string>();
            sentences.Add("R: Maybe this time?");
            sentences.Add("B: Bwahahaha!");
            sentences.Add("G: Is that a loose screw?");
            sentences.Add("Y: Yippii!");
            sentences.Add("R: Let's get to it!");
            sentences.Add("B: Time for sing a along!");
            sentences.Add("G: Emerald Splash!");
            sentences.Add("Y: Jinx");

            int randList = Random.Range(0, sentences.Count);
            Debug.Log(sentences[randList]);
        }
        

    }

    /// <summary>
    /// Plays the train's exit and starts the wait for the level change
    /// </summary>
    void NextLevel()
    {
        anim.SetBool("Crash", true);
        StartCoroutine(GOCoroutine());
    }

    /// <summary>
    /// Waits 3 seconds, then change level.
    /// </summary>
    /// <returns></returns>
    IEnumerator GOCoroutine()
    {
        yield return new WaitForSeconds(3);

        //If firstTime, go to scene 2
        if (PlayerPrefs.GetInt("CurrentScene") == 0)
        {
            // Coming from the menu goes straight to scene 2; scene 1 is this transition scene.
            SceneManager.LoadScene(2);
        }
        //if not, go to the scene after the last played one
        else
        {
            // Continues with the level after the one last played, using the build index the level
            // saved.
            SceneManager.LoadScene(PlayerPrefs.GetInt("CurrentScene") + 1);
        }
    }
}
