using UnityEngine;

/// <summary>
/// The menus' sound object, named "Sound". It lives on across menu scenes until a mission starts
/// and destroys it.
/// </summary>
public class Sound : MonoBehaviour
{
    public AudioClip click;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Plays the button click once. Sent by name from the menus.
    /// </summary>
    public void Play_FxSound()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
    }
}
