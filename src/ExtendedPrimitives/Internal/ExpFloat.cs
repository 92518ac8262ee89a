/*
 * A serializable float that remembers its value from before the last Set, so isChanged tells
 * whether that Set altered it. Constructing one or converting from a float starts it unchanged.
 */
using System;
using UnityEngine;

namespace ExtendedPrimitives.Internal
{
    [Serializable]
    public struct ExpFloat
    {
        float prevValue;
        [SerializeField]
        float Value;
        public ExpFloat(float val) 
		{
			prevValue = Value = val;
		}
		public bool isChanged
		{
			get
			{
				// NaN never equals itself, so a NaN value always reads as changed.
				return prevValue != Value;
			}
		}

		/// <summary>
		/// isChanged then tells whether this set changed the value.
		/// </summary>
		public void Set(float val)
		{
			prevValue = Value;
			Value = val;
		}
		public static implicit operator float(ExpFloat i)
		{
			return i.Value;
		}
		public static implicit operator ExpFloat(float i)
		{
			return new ExpFloat(i);
		}
	}
}
