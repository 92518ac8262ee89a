/*
 * Static holder for a point-drawing helper taking position, size and colour.
 */
using UnityEngine;

namespace ExtendedPrimitives.Internal
{
    public static class GizmosExtension
    {
        public static void DrawPoint(Vector3 pos, float size, Color color) {}
    }
}
