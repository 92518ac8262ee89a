/*
 * A serializable bool that remembers its value from before the last Set, so isChanged tells
 * whether that Set altered it. It converts implicitly to and from bool.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;


namespace ExtendedPrimitives.Internal
{
    [Serializable]
    public struct ExpBool
    {
        private bool prevValue;
        [SerializeField]
        private bool Value;
        public ExpBool(bool val) 
		{
			prevValue = Value = val;
		}
		/// <summary>
		/// isChanged then tells whether this set changed the value.
		/// </summary>
		public void Set(bool val)
		{
			prevValue = Value;
			Value = val;
		}
		public bool isChanged
		{
			get
			{
				return prevValue != Value;
			}
			set
			{
				// XOR makes prevValue equal to Value when false and opposite when true, forcing
				// isChanged to the assigned value.
				prevValue = Value ^ value;
			}
		}

		public static implicit operator bool(ExpBool i)
		{
			return i.Value;
		}
		public static implicit operator ExpBool(bool i)
		{
			return new ExpBool(i);
		}
		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
