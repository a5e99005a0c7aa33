// Stand-in for the Unity engine, not Unity: sound. A sound writes its clip's name when it starts.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Component
    {
        float end = -1;
        public AudioClip clip;
        public bool loop;

        public bool isPlaying => end >= 0 && (loop || Time.time < end);

        public void Play()
        {
            end = Time.time + clip.length;
            Sound(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Sound(clip);
        }

        static void Sound(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }
}
