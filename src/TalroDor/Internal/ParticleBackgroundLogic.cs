using UnityEngine;

namespace TalroDor.Internal
{
    public class ParticleBackgroundLogic : MonoBehaviour
    {
        public static ParticleBackgroundLogic instance;

        /// <summary>
        /// Static fields are shared by every instance and outlive scene loads, unlike the inspector
        /// values below.
        /// </summary>
        public static ParticleSystem particle;
        public static float playbackSpeed;
        public static float emissionRate;

        public float playbackSpeed_default;
        public float playbackSpeed_speed;

        public float emissionRate_default;
        public float emissionRate_speed;

        private void Awake()
        {
           
        }
    }
}
