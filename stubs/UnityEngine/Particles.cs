// Stand-in for Unity's particle system: a ParticleSystem plays or stops (nothing is emitted or
// drawn), and its renderer is a Renderer.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() => particleCount = 0;
    }

    public class ParticleSystemRenderer : Renderer { }
}
