/*
 * One leaderboard row that pairs player info with a rank; the constructor sets only those two, so
 * score stays 0 and medal stays null.
 */
using UnityEngine;

namespace Dalmevan.Meta
{
	public class LeaderboardSlotInfo
	{
		public LeaderboardPlayerInfo playerInfo;
		public int rank;
		public int score;
		public bool showScore;
		public Sprite medal;
		public bool isPlayer;

		public LeaderboardSlotInfo(LeaderboardPlayerInfo playerInfo, int rank)
		{
			this.playerInfo = playerInfo;
			this.rank = rank;
		}
	}
}
