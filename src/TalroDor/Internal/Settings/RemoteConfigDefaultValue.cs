using UnityEngine;

namespace TalroDor.Internal.Settings
{
	/// <summary>
	/// Created from the asset menu; INIT does nothing, so loading needs no setup. It holds the
	/// value of each remote setting while the remote settings have none.
	/// </summary>
	[CreateAssetMenu(fileName = "_____________RemoteConfigDefaultValue", menuName = "AA/Remote Config Default Value")]
	public class RemoteConfigDefaultValue : SOSingleton<RemoteConfigDefaultValue>
	{
		public override void INIT () { }

		/// <summary>
		/// The feature flags: every meta feature and store page is on.
		/// </summary>
		public bool USE_QUEST = true;
		public bool SHOW_SHOP_PAGE_1 = true, SHOW_SHOP_PAGE_2 = true, SHOW_SHOP_PAGE_3 = true;
		public bool USE_SOUND = true, USE_NEW_LEVELS = true, USE_SHOP = true, USE_CHEST_ROOM = true, USE_DAILY_GIFT = true,
			USE_PROGRESSION_SKIN_END = true, USE_WHEEL_OF_FORTUNE = true, USE_CLAIM_WHEEL_BUTTON_MINI_GAME = true;

		/// <summary>
		/// The daily challenge's variant: 0 plays the first open day not done, 1 follows the days
		/// played that DailyLvlData.json records.
		/// </summary>
		public int ABTestDaily = 0;

		/// <summary>
		/// Every how many levels the colours change.
		/// </summary>
		public int colourManagerColorFrequencyChange = 1;
	}	
}
