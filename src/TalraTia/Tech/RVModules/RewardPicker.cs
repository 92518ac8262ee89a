using System;
using TalraTia.Tech.Items;

namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// Picks a module's reward among the candidates of its data, by their weights.
	/// </summary>
	[Serializable]
	public class RewardPicker
	{
		public RewardPickerData Config;

		public Reward PickOne() =>
			new WeightedRandomizer<Reward>(Config.rewardCandidates.ConvertAll(_c => (_c.reward, _c.weight)).ToArray()).GetRand();
	}
}
