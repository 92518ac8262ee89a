/*
 * String global asset that converts implicitly to string; an explicit cast from a string creates a
 * new in-memory instance holding it.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global String",menuName = "AA/Global Variables/Create Global String")]
	public class GlobalString : IGlobalValue<string>
	{
		public static implicit operator string(GlobalString d) => d.value;

		public static explicit operator GlobalString(string b)
		{
			var globalString = CreateInstance<GlobalString>();
			globalString.value = b;
			return globalString;
		}
		
		public override string ToString()
		{
			return value;
		}
	}
}
