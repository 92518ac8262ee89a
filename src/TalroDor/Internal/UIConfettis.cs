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


        /// <summary>
        /// ContextMenu adds this to the component's inspector menu, so it can run in the editor
        /// outside play mode.
        /// </summary>
        [ContextMenu("UpdateParticlePositions")]
        void UpdateParticlePositions()
        {

        }

        public void Show()
        {

        }

        public void Hide()
        {

        }

    }
}
