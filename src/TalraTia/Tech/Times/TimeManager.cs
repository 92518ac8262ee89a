using System;
using UnityEngine;

namespace TalraTia.Tech.Times
{
	/// <summary>
	/// The game's clock: the device's time as it was last read (at first use, or at Reset once the
	/// date and time are set), moved on by the game's real time since.
	/// </summary>
	public static class TimeManager
	{
		private static DateTime readTime = DateTime.Now;
		private static float readAt = Time.realtimeSinceStartup;

		private static DateTime Date => readTime.AddSeconds(Time.realtimeSinceStartup - readAt);

		/// <summary>
		/// The time of day.
		/// </summary>
		public static TimeSpan Now => Date.TimeOfDay;

		/// <summary>
		/// Seconds since 1 January 1970 (UTC).
		/// </summary>
		public static double CurrentTime => (Date.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds;

		public static void Reset()
		{
			readTime = DateTime.Now;
			readAt = Time.realtimeSinceStartup;
		}
	}
}
