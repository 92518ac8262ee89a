// Stand-in for Unity's particle system: a ParticleSystem plays or stops and its time can be
// stepped (nothing is emitted or drawn), and its renderer is a Renderer. A played system (one with
// playOnAwake plays when its object comes alive) is alive for its main module's duration.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }
        public float time;
        public float playbackSpeed = 1;
        public float emissionRate;
        public bool playOnAwake = true;
        public MainModule main = new MainModule();
        float _end = -1f;

        public void Play()
        {
            isPlaying = true;
            _end = Time.time + main.duration;
        }
        public void Stop() => isPlaying = false;
        public void Clear() => particleCount = 0;
        public void Simulate(float t, bool withChildren, bool restart) => time = (restart ? 0 : time) + t;

        /// <summary>Played and within its duration, or (withChildren) a system below it is.</summary>
        public bool IsAlive(bool withChildren = true) =>
            Time.time < _end || withChildren && System.Array.Exists(GetComponentsInChildren<ParticleSystem>(), p => p != this && p.IsAlive(false));

        /// <summary>The main settings; the start colour of particles is not kept, as none are drawn.</summary>
        [System.Serializable]
        public class MainModule
        {
            public float duration = 5f;
            public Color startColor { get => default; set { } }
        }
    }

    public class ParticleSystemRenderer : Renderer { }
}
