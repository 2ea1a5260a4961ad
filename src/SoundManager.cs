using UnityEngine;

/// <summary>
/// Plays the menu and play screen button sounds through one AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip clickClip, goClip;

    public void btnClickSound()
    {
        audioSource.clip = clickClip;
        audioSource.Play();
    }

    public void btnGOSound()
    {
        audioSource.clip = goClip;
        audioSource.Play();
    }
}
