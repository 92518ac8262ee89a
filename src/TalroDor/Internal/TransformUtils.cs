/*
 * Extension methods that change a transform's position, rotation or local scale while its direct
 * children stay where they are in the world. SetTRSUpdateChilds records each child's world
 * position, rotation and lossy scale, applies the new values, then writes the records back by
 * sibling index. The single-part setters pass the current values for the rest.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
    public static partial class TransformUtils
    {
        #region PRIVATE_METHODS

        private static List<TransformData> SaveTransformData(this Transform t)
        {
            // Only direct children are recorded, in sibling order; deeper descendants follow their
            // restored parents.
            var childsData = new List<TransformData>();
            foreach (Transform child in t)
                childsData.Add(new TransformData { position = child.position, rotation = child.rotation, scale = child.lossyScale });
            return childsData;
        }

        private static void LoadChildsTransformData(this Transform parent, List<TransformData> childsData)
        {
            // Index i must match the order of SaveTransformData, so children must not be added,
            // removed or reordered in between.
            for (int i = 0; i < childsData.Count; i++)
            {
                var child = parent.GetChild(i);
                child.position = childsData[i].position;
                child.rotation = childsData[i].rotation;
                child.SetWorldScale(childsData[i].scale);
            }
        }

        #region PUBLIC_METHODS

        public static void SetPositionUpdateChilds(this Transform t, Vector3 position)
        {
            t.SetTRSUpdateChilds(position, t.rotation, t.localScale);
        }

        public static void SetRotationUpdateChilds(this Transform t, Quaternion rotation)
        {
            t.SetTRSUpdateChilds(t.position, rotation, t.localScale);
        }

        public static void SetScaleUpdateChilds(this Transform t, Vector3 scale)
        {
            t.SetTRSUpdateChilds(t.position, t.rotation, scale);
        }

        public static void SetTRSUpdateChilds(this Transform t, Vector3 position, Quaternion rotation, Vector3 scale)
        {
            var childsData = t.SaveTransformData();
            t.position = position;
            t.rotation = rotation;
            t.localScale = scale;
            t.LoadChildsTransformData(childsData);
        }

        /// <summary>
        /// Sets the local scale that gives this scale in the world.
        /// </summary>
        public static void SetWorldScale(this Transform t, Vector3 scale)
        {
            // Resetting local scale to one makes lossyScale the parent's world scale. Example:
            // parent 2, target 4 gives local 2.
            t.localScale = Vector3.one;
            var parentScale = t.lossyScale;
            t.localScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
        }

        #endregion

        #endregion
    }
}
