using UnityEngine;

namespace TalroDor.Internal.ABTests
{
	/// <summary>
	/// The asset listing the game's A/B tests.
	/// </summary>
	public class AAABTests : ScriptableObject
	{
	}
}
