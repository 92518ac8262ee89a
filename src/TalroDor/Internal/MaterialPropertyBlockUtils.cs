/*
 * Keeps one shared MaterialPropertyBlock, created by the static constructor, which then sets Init,
 * plus Map for linear rescaling.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public static class MaterialPropertyBlockUtils
    {
        public static bool Init = false;
        private static MaterialPropertyBlock _pixelPropBlock;
        public static MaterialPropertyBlock pixelPropBlock { get => _pixelPropBlock; set => _pixelPropBlock = value; }

        static MaterialPropertyBlockUtils()
        {
            pixelPropBlock = new MaterialPropertyBlock();
            Init = true;
        }

        /// <summary>
        /// Example: 5f.Map(0, 10, 0, 100) gives 50; equal x1 and x2 divide by zero.
        /// </summary>
        public static float Map(this float x, float x1, float x2, float y1, float y2)
        {
            return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }

    }
}
