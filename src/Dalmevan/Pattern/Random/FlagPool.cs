/*
 * Asset that lists flag sprites; LeaderboardData picks one at random for each simulated player.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dalmevan.Pattern.Random
{
	[CreateAssetMenu(fileName = "FlagPool", menuName = "Dalmevan/Randomize/FlagPool", order = 1)]
	public class FlagPool : ScriptableObject
	{
		public List<Sprite> flags;
	}
}
