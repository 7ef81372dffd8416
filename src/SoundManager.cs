using UnityEngine;

/// <summary>
/// Plays the game's one-shot sounds. One object kept across scenes, so the menu and the race reach
/// the same one.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        SetAudioSourceStatus();
    }

    /// <summary>
    /// Plays clips[index] through this object's AudioSource.
    /// </summary>
    public void PlaySound(int index)
    {
        GetComponent<AudioSource>().PlayOneShot(clips[index]);
    }

    /// <summary>
    /// Mutes every AudioSource on this object and the listener when the sound setting is 0, unmutes
    /// them otherwise.
    /// </summary>
    public void SetAudioSourceStatus()
    {
        bool mute = PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 0;
        AudioListener.volume = mute ? 0 : 1;
        foreach (AudioSource source in GetComponents<AudioSource>())
        {
            source.mute = mute;
        }
    }
}
