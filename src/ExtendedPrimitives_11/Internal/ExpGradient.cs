using System;
using UnityEngine;
namespace ExtendedPrimitives_11.Internal
{
    [Serializable]
    public struct ExpGradient
    {
        /// <summary>
        /// The range 1 to 8 matches the eight fixed slots, c0 to c7.
        /// </summary>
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
		}
		public ExpColor32 this[int idx]
		{
			get
			{
				return default(ExpColor32);
			}
			set
			{
			}
		}

		/// <summary>
		/// A float index returns a plain Color. The int indexer returns ExpColor32.
		/// </summary>
		public UnityEngine.Color this[float time]
		{
			get
			{
				return default(UnityEngine.Color);
			}
		}
		public bool isChanged
		{
			get
			{
				return default(bool);
			}
		}
	}
}
