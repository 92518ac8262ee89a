/*
 * Analytics event names kept as constants, nested by source; each string is its class path joined
 * by colons, as in AdMob:CustomRV:Enter.
 */
namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// The names of the RV hub's analytics events.
	/// </summary>
	public static class DesignEvents
	{
		public static class AdMob
		{
			public const string RvTurnDown = "AdMob:RvTurnDown";
			public const string PackRequested = "AdMob:PackRequested";

			/// <summary>
			/// CustomRV and MagicChest both have rvUnavailableAdmob; their prefixes keep the two
			/// events apart.
			/// </summary>
			public static class CustomRV
			{
				public const string Enter = "AdMob:CustomRV:Enter";
				public const string rvUnavailableAdmob = "AdMob:CustomRV:rvUnavailableAdmob";
			}

			public static class MagicChest
			{
				public const string rvUnavailableAdmob = "AdMob:MagicChest:rvUnavailableAdmob";
			}
		}
	}
}
