using System.Globalization;
using UnityEngine;

namespace TalraTia.Tech.WheelOfFortune
{
	/// <summary>
	/// A suite of the wheel's schedule, as the time it is due (TimeManager's seconds): each suite is
	/// due 8 hours after the one before, from the schedule's start, which is kept in PlayerPrefs.
	/// </summary>
	public readonly struct WheelOfFortuneSuite
	{
		private const string Key = "WheelOfFortuneSuite";
		private const double Length = 8 * 3600;

		private readonly double time;

		private WheelOfFortuneSuite(double _time)
		{
			time = _time;
		}

		/// <summary>
		/// The schedule's start, before its first suite.
		/// </summary>
		public static WheelOfFortuneSuite None =>
			new WheelOfFortuneSuite(double.Parse(PlayerPrefs.GetString(Key, "0"), CultureInfo.InvariantCulture));

		public WheelOfFortuneSuite GetNext() => new WheelOfFortuneSuite(time + Length);

		/// <summary>
		/// Starts the schedule again from this time.
		/// </summary>
		public static void SetNextSuite(double _time) => PlayerPrefs.SetString(Key, _time.ToString(CultureInfo.InvariantCulture));

		public static implicit operator double(WheelOfFortuneSuite _suite) => _suite.time;
	}
}
