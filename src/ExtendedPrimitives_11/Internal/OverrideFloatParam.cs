using System;

namespace ExtendedPrimitives_11.Internal
{
    [Serializable]
    public struct OverrideFloatParam
    {
        public bool Enabled;
        public float Value;
        public OverrideFloatParam(float f) 
		{
		}
		public void ClampZero()
		{
		}
		/// <summary>
		/// Converts implicitly, so it can stand wherever a float is expected.
		/// </summary>
		public static implicit operator float(OverrideFloatParam f)
		{
			return default(float);
		}
	}
}
