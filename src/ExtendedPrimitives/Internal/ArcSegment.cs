/*
 * Finds the circle through three 2D points using the circumcentre formula. Set stores the circle's
 * radius and each point's polar angle about the centre, in degrees, in public fields for callers
 * to read afterwards.
 */
using UnityEngine;

namespace ExtendedPrimitives.Internal
{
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

        /// <summary>
        /// The circle through the three points: its radius, and the angle (degrees) of each point
        /// around its centre.
        /// </summary>
        public void Set(Vector2 a, Vector2 b, Vector2 c)
		{
			// d is zero when the three points are collinear or two coincide, and the centre
			// coordinates then become infinite or NaN.
			float d = 2 * (a.x * (b.y - c.y) + b.x * (c.y - a.y) + c.x * (a.y - b.y));
			var center = new Vector2(
				(a.sqrMagnitude * (b.y - c.y) + b.sqrMagnitude * (c.y - a.y) + c.sqrMagnitude * (a.y - b.y)) / d,
				(a.sqrMagnitude * (c.x - b.x) + b.sqrMagnitude * (a.x - c.x) + c.sqrMagnitude * (b.x - a.x)) / d);
			Radius = Vector2.Distance(center, a);
			// Atan2 returns -180 to 180 degrees, so angles wrap at the negative x axis.
			angleA = Mathf.Atan2(a.y - center.y, a.x - center.x) * Mathf.Rad2Deg;
			angleB = Mathf.Atan2(b.y - center.y, b.x - center.x) * Mathf.Rad2Deg;
			angleC = Mathf.Atan2(c.y - center.y, c.x - center.x) * Mathf.Rad2Deg;
		}

        public void DrawDebug()
        {

        }
    }
}
