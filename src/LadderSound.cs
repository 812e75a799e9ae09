using UnityEngine;

/// <summary>
/// This class/file lays the soundtrack for when a ladder is broken or when its fixed
/// </summary>
public class LadderSound : MonoBehaviour
{
    /// <summary>
    /// Two audio clips to be played
    /// </summary>
    public AudioClip FixLaddersound;
    public AudioClip DestroyLaddersound;

    /// <summary>
    /// If the player touches the fix state, the sound will be played
    /// </summary>
    public void FixLadder()
    {
        // Needs an AudioSource on the same object; PlayOneShot lets clips overlap.
        GetComponent<AudioSource>().PlayOneShot(FixLaddersound);
    }

    /// <summary>
    /// If the player breaks the ladder, this sound will be played
    /// </summary>
    public void BrokenLadder()
    {
        GetComponent<AudioSource>().PlayOneShot(DestroyLaddersound);
    }


}
