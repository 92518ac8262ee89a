using System.Globalization;
using UnityEngine;

namespace Services
{
	/// <summary>
	/// PlayerPrefs for values they don't hold, such as longs (kept as their text).
	/// </summary>
	public static class VPlayerPrefs
	{
		public static long GetLong(string _key) => long.Parse(PlayerPrefs.GetString(_key, "0"), CultureInfo.InvariantCulture);

		public static void SetLong(string _key, long _value) => PlayerPrefs.SetString(_key, _value.ToString(CultureInfo.InvariantCulture));

		/// <summary>
		/// Keeps the value unless the key already holds one.
		/// </summary>
		public static void SetDefault(string _key, long _value)
		{
			if (!PlayerPrefs.HasKey(_key))
				SetLong(_key, _value);
		}
	}
}
