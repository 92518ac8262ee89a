namespace Dalmevan.Meta
{
	/// <summary>
	/// Leaderboard settings. A caller makes one to tell LeaderboardRankLogic the board's size; the
	/// shared Instance holds the timings of the player slot's climb, in milliseconds as
	/// LeaderboardLayoutUI.Time counts them.
	/// </summary>
	public class LeaderboardConfig
	{
		public static LeaderboardConfig Instance { get; } = new LeaderboardConfig();

		/// <summary>
		/// How many slots are listed around the player.
		/// </summary>
		public int leaderboardSize;
		/// <summary>
		/// How many players the board has, so the last rank.
		/// </summary>
		public int numberOfPlayers;

		public float IdleAnimationTime = 1000f;
		public float InflateFrequency = 0.01f;
		public float IdleAnimationScale = 1.1f;
		public float IncreaseScoreTexPosModifier = 500f;
		public float SlotDurationToScoreIncrease = 1000f;
		public float ScalePlayerAnimationTime = 300f;
	}
}
