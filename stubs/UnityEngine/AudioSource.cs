// Stand-in for Unity's AudioSource. Sound is a device: each play is counted and printed, not heard.
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying;
        public int plays;
        public AudioClip lastPlayed;

        public void Play()
        {
            // isPlaying stays true here until Stop; Unity clears it when a non-looping clip ends.
            isPlaying = true;
            Record(clip);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("[sound] " + name + " stops " + (clip == null ? "nothing" : clip.name));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Record(oneShot);
        }

        void Record(AudioClip played)
        {
            plays++;
            lastPlayed = played;
            Debug.Log("[sound] " + name + " plays " + (played == null ? "nothing" : played.name));
        }
    }
}
