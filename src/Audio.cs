using UnityEngine;

/// <summary>
/// plays the sounds
/// </summary>
public class Audio : MonoBehaviour
{
    public static Audio instance;

    public AudioClip[] Clips;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// play the clip of this name once
    /// </summary>
    public void playSound(string name, float volume)
    {
        foreach (var clip in Clips)
            if (clip.name == name)
                GetComponent<AudioSource>().PlayOneShot(clip, volume);
    }
}
