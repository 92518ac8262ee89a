using System;

namespace TalraTia.Tools.Tools.Extensions
{
	public static class DateTimeExtensions
	{
		/// <summary>
		/// The end of the span of time the date is in: for a day, the next midnight.
		/// </summary>
		public static DateTime Clamp(this DateTime _date, TimeSpan _span) =>
			new DateTime((_date.Ticks / _span.Ticks + 1) * _span.Ticks, _date.Kind);
	}
}
