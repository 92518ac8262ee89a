using System;
using UnityEngine;

namespace TalroDor.Internal
{
    [Serializable]
    public class SingleLayer
    {
        [SerializeField]
        int layerIndex;

        /// <summary>
        /// Always returns 0, the Default layer, whatever layerIndex holds.
        /// </summary>
        public int value
        {
            get
            {
                return 0;
            }
        }

        public void Set(int layerIndexP)
        {
        }
    }
}
