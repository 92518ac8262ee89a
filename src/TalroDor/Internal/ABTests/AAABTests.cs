using UnityEngine;

namespace TalroDor.Internal.ABTests
{
	/// <summary>
	/// The asset listing the game's A/B tests.
	/// </summary>
	public class AAABTests : ScriptableObject
	{
		/// <summary>
		/// The cohort of a player whom no A/B test has put in another.
		/// </summary>
		public const string DEFAULT_COHORT = "default";
	}
}
