using UnityEngine;

namespace Dalmevan.Meta
{
	/// <summary>
	/// The player's leaderboard name, rank and the rank shown at the last visit, kept in PlayerPrefs
	/// so they are back after a restart. A rank of -1 means the player has no rank yet.
	/// </summary>
	public static class LeaderboardDataManager
	{
		public static string GetPlayerName()
		{
			return PlayerPrefs.GetString(LeaderboardConst.playerNameLeaderboardKey, LeaderboardConst.defaultPlayerName);
		}

		public static void SetPlayerName(string playerName)
		{
			PlayerPrefs.SetString(LeaderboardConst.playerNameLeaderboardKey, playerName);
		}

		public static int GetPlayerRank()
		{
			return PlayerPrefs.GetInt(LeaderboardConst.playerRankLeaderboardKey, -1);
		}

		public static void SetPlayerRank(int rank)
		{
			PlayerPrefs.SetInt(LeaderboardConst.playerRankLeaderboardKey, rank);
		}

		public static int GetOldPlayerRank()
		{
			return PlayerPrefs.GetInt(LeaderboardConst.oldPlayerRankLeaderboardKey, -1);
		}

		public static void SetOldPlayerRank(int rank)
		{
			PlayerPrefs.SetInt(LeaderboardConst.oldPlayerRankLeaderboardKey, rank);
		}
	}
}
