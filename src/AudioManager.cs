using UnityEngine;

/// <summary>
/// Plays the sounds under Resources/sounds by name.
/// </summary>
public class AudioManager : MonoBehaviour
{
    AudioSource source;

    void Awake()
    {
        source = gameObject.AddComponent<AudioSource>();
    }

    public void Play(string name)
    {
        source.PlayOneShot(Resources.Load<AudioClip>("sounds/" + name));
    }
}
