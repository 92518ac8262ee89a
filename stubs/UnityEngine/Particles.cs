// Stand-in for Unity's particle system: a ParticleSystem plays or stops and its time can be
// stepped (nothing is emitted or drawn), and its renderer is a Renderer.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }
        public float time;
        public float playbackSpeed = 1;
        public float emissionRate;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() => particleCount = 0;
        public void Simulate(float t, bool withChildren, bool restart) => time = (restart ? 0 : time) + t;

        /// <summary>The main settings; the start colour of particles is not kept, as none are drawn.</summary>
        public MainModule main => new MainModule();

        public struct MainModule
        {
            public Color startColor { get => default; set { } }
        }
    }

    public class ParticleSystemRenderer : Renderer { }
}
