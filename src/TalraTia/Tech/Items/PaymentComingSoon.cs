/*
 * A placeholder payment that is never available, because IsPaymentAvailable returns false, the
 * bool default; Reset sets its message.
 */
namespace TalraTia.Tech.Items {
	using UnityEngine;

	[CreateAssetMenu(fileName = "PaymentComingSoon", menuName = "TalraTia/Items/Payment/Coming Soon")]
	public class PaymentComingSoon : Payment {
		public string message;

		protected override bool IsPaymentAvailable() {
			return default;
		}

		protected override void Reset() {
			id = nameof(PaymentComingSoon);
			message = "Coming soon.";
		}

		public override void LoadFrom(SavedPayment _savedPayment) {
		}
	}
}
