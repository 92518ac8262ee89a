using TalraTia.Tech.Items;

namespace TalraTia.Tech.WheelOfFortune
{
	public static class Utils
	{
		/// <summary>
		/// The name a reward shows: an item's name, else none.
		/// </summary>
		public static string ExtractRewardName(object _reward) => (_reward as Item)?.itemName;
	}
}
