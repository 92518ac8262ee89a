using UnityEngine;

namespace TalroDor.Internal
{
	[CreateAssetMenu(fileName = "new Global Int",menuName = "AA/Global Variables/Create Global Int")]
	public class GlobalInt : IGlobalValue<int>
	{
		public static implicit operator int(GlobalInt d) => d.value;

		public GlobalInt() { }

		/// <summary>
		/// An int named by its key in the remote settings, holding its default.
		/// </summary>
		public GlobalInt(string key, int defaultValue) : base(key, defaultValue) { }
	}
}
