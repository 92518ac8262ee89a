/*
 * A serializable gradient of up to eight change-tracked colour keys, with the key count and each
 * key tagged by attributes for an editor. The int indexer maps an index onto eight fixed fields.
 * The float indexer samples the gradient by blending neighbouring keys. isChanged combines the
 * flags of the count and of every key.
 */
using System;
using UnityEngine;
namespace ExtendedPrimitives.Internal
{
    [Serializable]
    public struct ExpGradient
    {
        [A_ExpInt(1, 8, "Color keys count")]
        public ExpInt KeysCount;
        [A_ExpColor32("Color #0")]
        public ExpColor32 c0;
        [A_ExpColor32("Color #1")]
        public ExpColor32 c1;
        [A_ExpColor32("Color #2")]
        public ExpColor32 c2;
        [A_ExpColor32("Color #3")]
        public ExpColor32 c3;
        [A_ExpColor32("Color #4")]
        public ExpColor32 c4;
        [A_ExpColor32("Color #5")]
        public ExpColor32 c5;
        [A_ExpColor32("Color #6")]
        public ExpColor32 c6;
        [A_ExpColor32("Color #7")]
        public ExpColor32 c7;
        public ExpGradient(int keysCount) 
		{
			// Only the count is set here, so the keys keep their default all-zero channels, which
			// is transparent black.
			KeysCount = keysCount;
		}
		public ExpColor32 this[int idx]
		{
			get
			{
				switch (idx)
				{
					case 0: return c0;
					case 1: return c1;
					case 2: return c2;
					case 3: return c3;
					case 4: return c4;
					case 5: return c5;
					case 6: return c6;
					// Any index outside 0 to 6, negative ones included, reads key 7, and the
					// setter below writes key 7 the same way.
					default: return c7;
				}
			}
			set
			{
				switch (idx)
				{
					case 0: c0 = value; break;
					case 1: c1 = value; break;
					case 2: c2 = value; break;
					case 3: c3 = value; break;
					case 4: c4 = value; break;
					case 5: c5 = value; break;
					case 6: c6 = value; break;
					default: c7 = value; break;
				}
			}
		}

		public UnityEngine.Color this[float time]
		{
			get
			{
				// The keys are spread evenly over 0..1, the colour blended between the two around time.
				if (KeysCount < 2) return this[0];
				// Counts below 2 have already returned key 0. With KeysCount 3, a time of 0.75
				// gives t 1.5 and key 1, so keys 1 and 2 blend half and half. A time of 1 gives t
				// 2, where Min holds key at 1, so the result is all key 2.
				float t = Mathf.Clamp01(time) * (KeysCount - 1);
				int key = Mathf.Min((int) t, KeysCount - 2);
				return UnityEngine.Color.Lerp(this[key], this[key + 1], t - key);
			}
		}
		public bool isChanged
		{
			get
			{
				return KeysCount.isChanged || c0.isChanged || c1.isChanged || c2.isChanged || c3.isChanged
					|| c4.isChanged || c5.isChanged || c6.isChanged || c7.isChanged;
			}
		}
	}
}
