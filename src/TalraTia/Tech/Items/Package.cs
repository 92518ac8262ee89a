namespace TalraTia.Tech.Items {
	/// <summary>
	/// A pack the wheel of fortune's suites pay: a suite completed gives the content, and the risk
	/// step gives again the content whose payout is at risk.
	/// </summary>
	public class Package : Pack {
		public enum PayoutType { Safe, Risk }

		public PayoutType payout;

		public void WoFComplete() {
			OnCollect();
		}

		public void WoFCompleteRisk() {
			foreach (var _content in content.FindAll(_c => (_c.item as Package)?.payout == PayoutType.Risk))
				_content.item.Collect(_content.amount);
		}
	}
}
