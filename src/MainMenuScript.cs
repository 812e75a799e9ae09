using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This class/file will handle the main menu's buttons
/// </summary>
public class MainMenuScript : MonoBehaviour {
    //holds the menu panels
    GameObject MainPanel;
    GameObject HelpPanel;
    GameObject CreditsPanel;

    // Use this for initialization
    void Start () {
        // Resetting to 0 here marks the next run as a first time for SceneChangeScript.
        PlayerPrefs.SetInt("CurrentScene", 0);
        // Find only returns active objects, so all three panels must be active when the scene
        // loads; they are hidden right after.
        MainPanel = GameObject.Find("MainPanel");
        HelpPanel = GameObject.Find("HelpPanel");
        CreditsPanel = GameObject.Find("CreditsPanel");

        CreditsPanel.SetActive(false);
        HelpPanel.SetActive(false);

        //initialize them in the beginning
    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// This method is called when players click on the "Play" button
    /// </summary>
    public void LoadScene()
    {
        //Loads the next scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    /// <summary>
    /// this method is called when players click on the "Credits" button
    /// </summary>
    public void Credits()
    {
        //turn off the current panel and turn on the Credits one
        MainPanel.SetActive(false);
        CreditsPanel.SetActive(true);
    }

    /// <summary>
    /// this method is called when players click on the "Help" button
    /// </summary>
    public void Help()
    {
        //turn off the current panel and turn on the Help one
        MainPanel.SetActive(false);
        HelpPanel.SetActive(true);
    }

    /// <summary>
    /// this method is called when players click on the "Exit" button
    /// </summary>
    public void Exit()
    {
        //quits the game
        Application.Quit();
    }

    /// <summary>
    /// this method is called when players click on the "Back" button
    /// </summary>
    public void Back()
    {
        //turns off current panel and set back to Main Panel
        MainPanel.SetActive(true);
        CreditsPanel.SetActive(false);
        HelpPanel.SetActive(false);
    }


}
