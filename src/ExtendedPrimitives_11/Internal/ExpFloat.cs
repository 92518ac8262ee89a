using System;
using UnityEngine;

namespace ExtendedPrimitives_11.Internal
{
    [Serializable]
    public struct ExpFloat
    {
        float prevValue;
        /// <summary>
        /// Only Value is serialized, so prevValue does not survive a save and reload.
        /// </summary>
        [SerializeField]
        float Value;
        public ExpFloat(float val) 
		{
		}
		/// <summary>
		/// Unlike ExpBool and ExpInt, isChanged has no setter here.
		/// </summary>
		public bool isChanged
		{
			get
			{
				return default(bool);
			}
		}

		public void Set(float val)
		{
		}
		public static implicit operator float(ExpFloat i)
		{
			return default(float);
		}
		public static implicit operator ExpFloat(float i)
		{
			return default(ExpFloat);
		}
	}
}
