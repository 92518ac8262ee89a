/*
 * On Awake, sets the attached ParticleSystem to its default playback speed and emission rate and
 * stores the instance, the system and both values in static fields.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public class ParticleBackgroundLogic : MonoBehaviour
    {
        public static ParticleBackgroundLogic instance;

        public static ParticleSystem particle;
        public static float playbackSpeed;
        public static float emissionRate;

        public float playbackSpeed_default;
        public float playbackSpeed_speed;

        public float emissionRate_default;
        public float emissionRate_speed;

        /// <summary>
        /// The background particles start at their default speed and emission.
        /// </summary>
        private void Awake()
        {
            instance = this;
            // Needs a ParticleSystem on the same GameObject; the statics belong to whichever
            // instance woke last.
            particle = GetComponent<ParticleSystem>();
            particle.playbackSpeed = playbackSpeed = playbackSpeed_default;
            particle.emissionRate = emissionRate = emissionRate_default;
        }
    }
}
