/*
 * Declares a MonoBehaviour whose constructor and static SoundManager method both have empty
 * bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;
public class SettingsSound : MonoBehaviour
{
    

    public SettingsSound() { }

    public static void SoundManager() {
       

    }
}
