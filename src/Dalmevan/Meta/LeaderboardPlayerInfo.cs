using System;
using UnityEngine;

namespace Dalmevan.Meta
{
	/// <summary>
	/// Serializable, so LeaderboardData keeps the player's own info as an asset value; fields start
	/// null until assigned.
	/// </summary>
	[Serializable]
	public class LeaderboardPlayerInfo
	{
		public Sprite playerFlag;
		public string playerName;
		public int Score;

		public void Setup(int score, string playerName, Sprite playerFlag)
		{
			Score = score;
			this.playerName = playerName;
			this.playerFlag = playerFlag;
		}

		/// <summary>
		/// A copy that can be changed without changing this one; the flag sprite stays shared.
		/// </summary>
		public LeaderboardPlayerInfo DataClone()
		{
			return (LeaderboardPlayerInfo) MemberwiseClone();
		}
	}
}
