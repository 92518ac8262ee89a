/*
 * A serializable int that remembers its value from before the last Set, so isChanged tells whether
 * that Set altered it. It converts implicitly to int and byte, and from int.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;


namespace ExtendedPrimitives.Internal
{
    [Serializable]
    public struct ExpInt
    {
        private int prevValue;
        [SerializeField]
        private int Value;
        public ExpInt(int val) 
		{
			prevValue = Value = val;
		}
		/// <summary>
		/// isChanged then tells whether this set changed the value.
		/// </summary>
		public void Set(int val)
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
				// The bitwise complement always differs from Value, so true makes isChanged read
				// true, while false makes the two values equal.
				prevValue = value ? ~Value : Value;
			}
		}

		public static implicit operator int(ExpInt i)
		{
			return i.Value;
		}
		public static implicit operator byte(ExpInt i)
		{
			return (byte) i.Value;
		}
		public static implicit operator ExpInt(int i)
		{
			return new ExpInt(i);
		}
		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
