using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Dalmevan.Pattern.Random;
using TalroDor.Internal;
using Random = UnityEngine.Random;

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
		public NicknameManager pseudoPool;
		[Tooltip("Fake players flags are fetched from this pool")]
		public FlagPool flagPool;
		[Tooltip("If true, the leaderboard tab lists every simulated player, not only the ones around the player")]
		public bool simulateScore;
		[Tooltip("The player's own score and flag")]
		public LeaderboardPlayerInfo PlayerInfo = new LeaderboardPlayerInfo();

		[NonSerialized] private List<LeaderboardSlotInfo> _players;

		/// <summary>
		/// The simulated players, one a rank from firstRank to lastRank (index 0 holds rank 1), each
		/// with a name from the pseudo pool and a flag from the flag pool picked at random. They are
		/// made on the first call, so the board keeps the same players for the session.
		/// </summary>
		public List<LeaderboardSlotInfo> GetAllPlayers()
		{
			if (_players == null)
			{
				_players = new List<LeaderboardSlotInfo>();
				List<string> names = pseudoPool.nicknames.value;
				for (int rank = LeaderboardConst.firstRank; rank <= LeaderboardConst.lastRank; rank++)
				{
					var playerInfo = new LeaderboardPlayerInfo
					{
						playerName = names[Random.Range(0, names.Count)],
						playerFlag = flagPool.flags[Random.Range(0, flagPool.flags.Count)]
					};
					_players.Add(new LeaderboardSlotInfo(playerInfo, rank));
				}
			}
			return _players;
		}
	}
}
