using UnityEngine;
using UnityEngine.Serialization;
using Dalmevan.Pattern.Random;

namespace Dalmevan.Meta
{
	[CreateAssetMenu(menuName = "Dalmevan/Leaderboard/LeaderboardData", fileName = "LeaderboardData")]
	public class LeaderboardData : ScriptableObject
	{
		[Tooltip("The prefab to use to create the Leaderboard's slots")]
		public LeaderboardPlayerSlot slotPrefab;
		[Tooltip("Numbers of player slots to instantiate. This won't automatically update the Leaderboard's height. Change the count for visual consistency.")]
		public int slotCount;
		[Tooltip("Player position based on slot count : 5 => player will be shown at the fifth position")]
		public int playerSlotIndex;
		/// <summary>
		/// Keeps values saved under the old name "margin"; dropping it resets spacing on existing
		/// assets.
		/// </summary>
		[FormerlySerializedAs("margin")]
		[Tooltip("The spacing between each slot")]
		public float spacing;
		/// <summary>
		/// Both pools are asset references and stay null until assigned in the inspector.
		/// </summary>
		[Tooltip("Fake players names are fetched from this pool")]
		public PseudoPool pseudoPool;
		[Tooltip("Fake players flags are fetched from this pool")]
		public FlagPool flagPool;
	}
}
