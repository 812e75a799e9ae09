using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This class/file will handle the overall scene of the levels (Restart, Pause, next level etc)
/// </summary>
public class SceneManagerScript : MonoBehaviour
{

    /// <summary>
    /// isPaused? GUI holder?
    /// </summary>
    bool paused;
    public GameObject PauseGUI;

    // Use this for initialization (Cache the references of stuff that isn't script-wise)
    void Start()
    {
        // Needs a direct child called Canvas, or Start throws.
        PauseGUI = transform.Find("Canvas").gameObject;
        //Sets the current scene to this scene (the level we're in)
        PlayerPrefs.SetInt("CurrentScene", SceneManager.GetActiveScene().buildIndex);

    }

    // Update is called once per frame (Handle the buttons requests)
    void Update()
    {
        //if "pause" is pressed, toggle the paused boolean and go to the togglePause method
        if (Input.GetButtonDown("pause"))
            paused = togglePause();

        //If the player pressed "Fire2" button and paused is true, call for the scene to end
        //This is a backdoor for the player to go to the next level in case the player is running out of time.
        if (Input.GetButtonDown("Fire2") && paused)
            Completelevel();
    }

    /// <summary>
    /// Toggle the pause on and off. Enables the canvas game object
    /// </summary>
    /// <returns></returns>
    bool togglePause()
    {
        //If the pause timescale is 0, turn the timer back to normal and disable the pause menu
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            PauseGUI.SetActive(false);
            return false;
        }
        //if not, turn pause menu on
        else
        {
            Time.timeScale = 0;
            PauseGUI.SetActive(true);
            return true;
        }
    }

    //must to be public for the buttons to detect this method

    /// <summary>
    /// Continue button
    /// </summary>
    public void ContinueButton()
    {
        //Turns off the toggle pause and keeps the paused flag in step, as Update does
        paused = togglePause();
    }

    /// <summary>
    /// Retry button
    /// </summary>
    public void RetryButton()
    {
        //reset the timer just in case
        Time.timeScale = 1;

        //Reloads the scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Quit/Main menu button
    /// </summary>
    public void QuitButton()
    {
        //Resets the timer just in case
        Time.timeScale = 1;

        //Loads the first scene of the game - THE MAIN MENU
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Loads the level transition scene, end of the current level
    /// </summary>
    public void Completelevel()
    {
        Time.timeScale = 1;
        // Scene 1 is the level transition scene, which picks the next level from CurrentScene.
        SceneManager.LoadScene(1);
    }
}
