using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
    public static partial class TransformUtils
    {
        #region PRIVATE_METHODS

        /// <summary>
        /// Private extension methods, so only this class can call them.
        /// </summary>
        private static List<TransformData> SaveTransformData(this Transform t)
        {
            return null;
        }

        private static void LoadChildsTransformData(this Transform parent, List<TransformData> childsData)
        {
        }

        #region PUBLIC_METHODS

        /// <summary>
        /// Moves t while its children keep their world placement.
        /// </summary>
        public static void SetPositionUpdateChilds(this Transform t, Vector3 position)
        {
        }

        /// <summary>
        /// Rotates t while its children keep their world placement.
        /// </summary>
        public static void SetRotationUpdateChilds(this Transform t, Quaternion rotation)
        {
        }

        public static void SetScaleUpdateChilds(this Transform t, Vector3 scale)
        {
        }

        /// <summary>
        /// Sets position, rotation and scale together, with children keeping their world placement.
        /// </summary>
        public static void SetTRSUpdateChilds(this Transform t, Vector3 position, Quaternion rotation, Vector3 scale)
        {
        }

        public static void SetWorldScale(this Transform t, Vector3 scale)
        {
        }

        #endregion

        #endregion
    }
}
