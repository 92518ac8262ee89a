/*
 * Plays confetti bursts on the UI. Show starts one pair of emitters, chosen by spawnLeftRight.
 * Hide stops every particle system under this object, whichever pair was played.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
    public class UIConfettis : MonoBehaviour
    {
        public List<Material> materials;

        public Camera uiCam;
        public bool spawnLeftRight;

        public List<ParticleSystemRenderer> allParticles;

        public ParticleSystem leftParticleParent, rightParticleParent;
        public ParticleSystem bottomLeftParticleParent, bottomRightParticleParent;

        private void InitListParticleRenderers()
        {

        }

        private void Awake()
        {

        }


        [ContextMenu("UpdateParticlePositions")]
        void UpdateParticlePositions()
        {

        }

        /// <summary>
        /// The confetti bursts from the left and right sides, or from the bottom corners.
        /// </summary>
        public void Show()
        {
            // When spawnLeftRight is true, the left and right emitters play; when false, the two
            // bottom-corner emitters play. Both fields of the chosen pair must be assigned, or
            // Play throws.
            foreach (var particles in spawnLeftRight ? new[] { leftParticleParent, rightParticleParent } : new[] { bottomLeftParticleParent, bottomRightParticleParent })
                particles.Play();
        }

        public void Hide()
        {
            // GetComponentsInChildren includes a system on this object itself and nested children,
            // but by default only active ones.
            foreach (var particles in GetComponentsInChildren<ParticleSystem>())
                particles.Stop();
        }

    }
}
