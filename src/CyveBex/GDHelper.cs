using System;
using System.Globalization;
using TalroDor.Internal;
using UnityEngine;

namespace CyveBex
{
	/// <summary>
	/// What the game knows of the player's days.
	/// </summary>
	public static class GDHelper
	{
		/// <summary>
		/// The day of play since the install, the install's day being the first.
		/// </summary>
		public static int DayCounter()
		{
			var install = DateTime.Parse(PlayerPrefs.GetString(ABTestHandlerInterface.PlayerPrefFirstInstallDateTime), CultureInfo.InvariantCulture);
			return (DateTime.UtcNow - install).Days + 1;
		}
	}
}
