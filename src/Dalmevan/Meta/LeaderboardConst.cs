/*
 * Fixed rank bounds, string keys for the player's rank and name values, and the fallback player
 * name.
 */
namespace Dalmevan.Meta
{
	public static class LeaderboardConst
	{
		// Fixed rank constants
		public const int firstRank = 1;
		/// <summary>
		/// LeaderboardData makes one simulated player per rank from 1 to this value, so 10000
		/// entries.
		/// </summary>
		public const int lastRank = 10000;

		public const string playerRankLeaderboardKey = "LeaderboardPlayerRank";
		public const string oldPlayerRankLeaderboardKey = "LeaderboardOldPlayerRank";
		public const string playerNameLeaderboardKey = "LeaderboardPlayerName";
		public const string defaultPlayerName = "Player";
	}
}
