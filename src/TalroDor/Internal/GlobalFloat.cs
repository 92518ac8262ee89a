/*
 * A float held in an asset that converts implicitly to that float.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global Float",menuName = "AA/Global Variables/Create Global Float")]
	public class GlobalFloat : IGlobalValue<float>
	{
		public static implicit operator float(GlobalFloat d) => d.value;
	}
}
