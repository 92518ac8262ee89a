using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global Int",menuName = "AA/Global Variables/Create Global Int")]
	public class GlobalInt : IGlobalValue<int>
	{
		public static implicit operator int(GlobalInt d) => d.value;
	}
}
