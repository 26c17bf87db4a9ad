using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] audioClips;

    /// <summary>
    /// Plays the scene's clip of that name through audioSource.
    /// </summary>
    public void PlayAudioClip(string clipName)
    {
        foreach (AudioClip clip in audioClips)
        {
            if (clip.name == clipName)
            {
                audioSource.clip = clip;
                audioSource.Play();
            }
        }
    }
}
