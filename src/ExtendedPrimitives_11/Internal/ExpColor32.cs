using System;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace ExtendedPrimitives_11.Internal
{
    [Serializable]
    public struct ExpColor32
    {
        /// <summary>
        /// Each channel is its own ExpInt, so each one tracks change on its own.
        /// </summary>
        [SerializeField]
        ExpInt r;
        [SerializeField]
        ExpInt g;
        [SerializeField]
        ExpInt b;
        [SerializeField]
        ExpInt a;
        public ExpColor32(Color32 val) 
		{
		}
		/// <summary>
		/// Also accepts a float Color, not just a Color32.
		/// </summary>
		public ExpColor32(Color cval) 
		{
		}
		public bool isChanged
		{
			get
			{
				return default(bool);
			}
			set
			{
			}
		}

		public void Set(Color32 val)
		{
		}
		public static implicit operator Color(ExpColor32 i)
		{
			return default(Color);
		}

		public static implicit operator ExpColor32(Color i)
        {
			return default(ExpColor32);
		}
	}
}
