using UnityEngine;

namespace ExtendedPrimitives_11.Internal
{
    /// <summary>
    /// Holds an arc's radius, three angles, three indices and a detail count; Set takes three
    /// points.
    /// </summary>
    public class ArcSegment
    {
        private int aidx;
        private int bidx;
        private int cidx;
        public int Detalization;
        public float angleA;

        public float angleB;

        public float angleC;
        public float Radius;

        public void Set(Vector2 a, Vector2 b, Vector2 c)
		{
		}

        public void DrawDebug()
        {

        }
    }
}
