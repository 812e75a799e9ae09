using UnityEngine;
/// <summary>
/// This class/file will be used to handle the walking sounds
/// </summary>
public class WalkSound : MonoBehaviour {
    public AudioClip WalkSounds;

    public void Step()
    {
        // Plays each step at a fifth of full volume.
        GetComponent<AudioSource>().PlayOneShot(WalkSounds, 0.2f);
    }
}
