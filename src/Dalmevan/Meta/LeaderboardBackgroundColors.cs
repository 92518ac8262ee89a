namespace Dalmevan.Meta
{
	/// <summary>
	/// The background colours of a slot, which LeaderboardRankLogic gives by rank.
	/// </summary>
	public class LeaderboardBackgroundColors
	{
	}
}
