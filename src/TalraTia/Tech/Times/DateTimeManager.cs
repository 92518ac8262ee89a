namespace TalraTia.Tech.Times
{
	/// <summary>
	/// Whether the date and time the game runs on have been set.
	/// </summary>
	public static class DateTimeManager
	{
		public static bool HasBeenSet;
	}
}
