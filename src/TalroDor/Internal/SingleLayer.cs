/*
 * Serializable wrapper for one layer index, kept in a private serialized field so the Inspector
 * can edit it, read through value and changed with Set.
 */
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
        /// The layer's index.
        /// </summary>
        public int value
        {
            get
            {
                return layerIndex;
            }
        }

        public void Set(int layerIndexP)
        {
            layerIndex = layerIndexP;
        }
    }
}
