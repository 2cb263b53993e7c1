using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// One named sound of AudioManager; its AudioSource is made in AudioManager.Awake.
/// </summary>
[System.Serializable]
public class SoundData
{
    public string name;
    public AudioClip clip;
    public float volume = 1f;
    public float pitch = 1f;
    public bool loop;
    public AudioMixerGroup audioMixerGroup;

    public AudioSource audioSource;
}
