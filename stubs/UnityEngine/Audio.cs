// Stand-in for Unity's audio: AudioSource holds its values and play state; no sound is made.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true, isPlaying;
        public float pitch = 1, volume = 1;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
