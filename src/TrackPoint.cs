using UnityEngine;

/// <summary>
/// A track object with its own sound, muted or unmuted by the sound setting.
/// </summary>
public class TrackPoint : MonoBehaviour
{
    void Start()
    {
        CheckAudioStatus();
    }

    /// <summary>
    /// Mutes this object's AudioSource when the sound setting is 0, unmutes it otherwise.
    /// </summary>
    public void CheckAudioStatus()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
        {
            source.mute = PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 0;
        }
    }
}
