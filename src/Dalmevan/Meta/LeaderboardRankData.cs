/*
 * Rank settings kept as an asset made from the editor menu: whether every simulated player is
 * listed, and the timing of each step of the climb, plus the full list of ranks built from the
 * rank constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dalmevan.Meta
{
	[CreateAssetMenu(menuName = "Dalmevan/Leaderboard/LeaderboardRankData", fileName = "LeaderboardRankData")]
	public class LeaderboardRankData : ScriptableObject
	{
		[Tooltip("If true, the leaderboard tab lists every simulated player, not only the ones around the player")]
		public bool simulateRank;
		[Tooltip("Seconds a rank step of the climb animates")]
		public float rankAnimationDuration = 0.5f;
		[Tooltip("Seconds a rank step of the climb stays on screen once reached")]
		public float rankShowDuration = 1f;

		/// <summary>
		/// Kept out of the asset, so the list is built again after each load.
		/// </summary>
		[NonSerialized] private List<int> _ranks;

		/// <summary>
		/// The ranks of the board from firstRank to lastRank: index i holds rank i + firstRank.
		/// </summary>
		public List<int> GetAllRanks()
		{
			// Built on the first call and reused afterwards; with firstRank 1 and lastRank 100 it
			// holds 1 to 100. Callers share this same list.
			return _ranks ??= Enumerable.Range(LeaderboardConst.firstRank, LeaderboardConst.lastRank - LeaderboardConst.firstRank + 1).ToList();
		}
	}
}
