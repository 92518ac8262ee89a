/*
 * A serializable float paired with an Enabled flag and readable as a plain float. ClampZero raises
 * negative values to zero.
 */
using System;
using UnityEngine;

namespace ExtendedPrimitives.Internal
{
    [Serializable]
    public struct OverrideFloatParam
    {
        public bool Enabled;
        public float Value;
        public OverrideFloatParam(float f) 
		{
			Value = f;
		}
		public void ClampZero()
		{
			Value = Mathf.Max(0, Value);
		}
		public static implicit operator float(OverrideFloatParam f)
		{
			return f.Value;
		}
	}
}
