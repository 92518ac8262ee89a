// Stand-in for Unity's AudioSource: no sound is made; Play and Stop record whether it is playing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
