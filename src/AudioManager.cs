/*
 * Plays sounds by name from SoundData entries set up in the Inspector. Awake gives each entry its
 * own AudioSource on this GameObject, copying over the clip, volume, pitch, loop and mixer group.
 * Each public method looks an entry up by name. An unknown name logs a warning and returns without
 * playing anything.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;


    public SoundData[] soundDatas;

    public static AudioManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<AudioManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        // Done in Awake so that the sources already exist when Start methods in the scene call
        // PlaySound.
        foreach(SoundData s in soundDatas)
        {
            s.audioSource = gameObject.AddComponent<AudioSource>();
            s.audioSource.clip = s.clip;
            s.audioSource.volume = s.volume;
            s.audioSource.pitch = s.pitch;
            s.audioSource.loop = s.loop;
            s.audioSource.outputAudioMixerGroup = s.audioMixerGroup;
        }
    }

    //Play sound
    public void PlaySound(string name)
    {
        // Array.Find returns the first entry whose name matches, so a later entry with the same
        // name can never be played.
        SoundData s = Array.Find(soundDatas, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("SoundData:" + name + "not Found");
            return;
        }

        // Calling Play on a source that is already playing restarts it from the beginning.
        s.audioSource.Play();
    }

    //Stop Music
    public void StopMusic(string name)
    {
        SoundData s = Array.Find(soundDatas, sound => sound.name == name);
        if(s == null)
        {
            Debug.LogWarning("SoundData:" + name + "not Found");
            return;
        }

        s.audioSource.Stop();
    }

    //Random pitch
    public void PlayRandomPitchSound(string name)
    {
        SoundData s = Array.Find(soundDatas, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("SoundData:" + name + "not Found");
            return;
        }

        // The random pitch, from 0.7 to 1.2, stays on the source, so a later PlaySound of the same
        // name uses it instead of the entry's own pitch.
        s.audioSource.pitch = UnityEngine.Random.Range(0.7f, 1.2f);
        s.audioSource.Play();
    }

}
