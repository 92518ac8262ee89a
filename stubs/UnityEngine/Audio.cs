// Stand-in for Unity's audio: AudioClip (a blank clip with its length) and AudioSource. No sound
// is made: a played clip counts as playing for its length in seconds of game time, or until it is
// stopped, and the screen print lists what is playing (Engine.Screen).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        float _end = -1f;
        internal readonly List<(AudioClip clip, float end)> oneShots = new List<(AudioClip, float)>();

        public bool isPlaying => clip != null && Time.time < _end;

        public void Play() => _end = clip == null ? -1f : Time.time + clip.length;
        public void Stop()
        {
            _end = -1f;
            oneShots.Clear();
        }

        public void PlayOneShot(AudioClip oneShot) => oneShots.Add((oneShot, Time.time + oneShot.length));

        /// <summary>The clips playing now, the main one first.</summary>
        internal IEnumerable<AudioClip> Playing()
        {
            if (isPlaying) yield return clip;
            oneShots.RemoveAll(s => Time.time >= s.end);
            foreach (var s in oneShots) yield return s.clip;
        }
    }
}
