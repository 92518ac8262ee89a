using UnityEngine;

namespace TalraTia.Tech
{
	public static class Arithmetic
	{
		/// <summary>
		/// Exponentiation by squaring, e.g. 3^5: bits 101 give 3 * 81 = 243 in three passes.
		/// </summary>
		public static int IntPower(int _Value, int _Power)
		{
			// Use a local val.
			int value = 1;

			while (_Power != 0)
			{
				// If the last bit is set, multiply with _Value.
				if ((_Power & 1) == 1)
				{
					value *= _Value;
				}

				// Right shift power.
				_Power >>= 1;

				// Multiply _Value by itself.
				_Value *= _Value;
			}
			return value;
		}

		public static float Remap(float _Value, float _MinIn, float _MaxIn, float _MinOut, float _MaxOut)
		{
			// Linear remap, e.g. 5 from 0..10 to 0..100 gives 50. Equal input bounds divide by
			// zero.
			return _MinOut + (_Value - _MinIn) * (_MaxOut - _MinOut) / (_MaxIn - _MinIn);
		}

		public static float Remap(float _Value, float _MinIn, float _MaxIn, float _MinOut, float _MaxOut, float _Step)
		{
			// The int cast truncates toward zero, e.g. 5 from 0..10 to 0..95 with step 10: 47.5 /
			// 10 gives 4, times 10 gives 40.
			return (int)(_MinOut + (_Value - _MinIn) * (_MaxOut - _MinOut) / (_MaxIn - _MinIn) / _Step) * _Step;
		}
	}
}
