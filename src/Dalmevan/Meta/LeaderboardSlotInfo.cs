using UnityEngine;

namespace Dalmevan.Meta
{
	public class LeaderboardSlotInfo
	{
		/// <summary>
		/// Reference type: slots sharing one playerInfo see each other's changes.
		/// </summary>
		public LeaderboardPlayerInfo playerInfo;
		public int rank;
		public int score;
		public bool showScore;
		public Sprite medal;
	}
}
