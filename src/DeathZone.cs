using UnityEngine;

/// <summary>
/// This class/file will be used to handle the death zones the player interacts with
/// </summary>
public class DeathZone : MonoBehaviour {
    /// <summary>
    /// Method to handle when the player touches a death zone
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        // Any collider entering restarts the level, not just players.
        GameObject.Find("SceneManager").GetComponent<SceneManagerScript>().RetryButton();
    }

    /// <summary>
    /// Another method to handle the player's interaction with the same object as above.
    /// Restarts the level when something leaves the deathzone as well
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerExit(Collider other)
    {
        // Leaving also restarts, so anything that passes through triggers a reload.
        GameObject.Find("SceneManager").GetComponent<SceneManagerScript>().RetryButton();
    }
}
