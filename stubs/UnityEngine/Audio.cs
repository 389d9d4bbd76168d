// Stand-in for Unity's audio: AudioClip, AudioSource and AudioListener. No sound is made; what a
// source was asked to play is kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Each one-shot played: the clip and its volume scale.</summary>
        public readonly List<KeyValuePair<AudioClip, float>> played = new List<KeyValuePair<AudioClip, float>>();

        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale));
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }
}
