using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// A child's placement in the world, kept while its parent moves.
    /// </summary>
    public struct TransformData
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
    }
}
