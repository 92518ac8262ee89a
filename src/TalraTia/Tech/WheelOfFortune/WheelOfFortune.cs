/*
 * An RV module that draws a weighted reward on completion. When the RV completes, it asks every
 * WheelOfFortuneVisual listener to spin toward that reward. Once the reward is collected, it
 * advances the root according to the WheelOfFortuneSuite schedule.
 */
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;
using TalraTia.Tech.Times;
using TalraTia.Tools.Tools;

namespace TalraTia.Tech.WheelOfFortune
{
	public class WheelOfFortune : RVModule
	{
		/// <summary>
		/// The reward is drawn by the weights of its candidates.
		/// </summary>
		public override void Complete()
		{
			reward = RewardPicker.PickOne();
			base.Complete();
		}

		protected override void OnRVCompleted()
		{
			base.OnRVCompleted();
			reward.OnCollected += RewardCollected;
			foreach (var listener in listeners)
			{
				(listener as WheelOfFortuneVisual)?.Play(reward);
			}
		}

		private void RewardCollected()
		{
			// Unsubscribed first, so each reward triggers this handler only once.
			reward.OnCollected -= RewardCollected;
			var nextSuite = WheelOfFortuneSuite.None.GetNext();

			// Nothing happens until the current time reaches the next suite. Risk is completed
			// only if the root holds a Risk-payout package and the suite after that is also due;
			// the schedule then restarts from now.
			if(TimeManager.CurrentTime - nextSuite >= 0d)
			{
				var canCompleteRisk = root.content.FindAll((PackContent item) => (item.item as Package)?.payout == Package.PayoutType.Risk).Count > 0;
				if(canCompleteRisk
					&& TimeManager.CurrentTime - nextSuite.GetNext() >= 0d)
				{
					root.WoFCompleteRisk();
					root.WoFComplete();
					WheelOfFortuneSuite.SetNextSuite(TimeManager.CurrentTime);
				}
				else
					root.WoFComplete();
			}
		}
	}
}
