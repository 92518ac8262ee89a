/*
 * A payment asset that is available exactly when a rewarded video can be shown; Reset fills editor
 * defaults and saved state is ignored.
 */
using UnityEngine;

namespace TalraTia.Tech.Items {
	[CreateAssetMenu(fileName = "PaymentChestRoom", menuName = "TalraTia/Items/Payment/Chest Room")]
	public class PaymentChestRoom : Payment {
		public string message;
		public double requirement;

		/// <summary>
		/// The chest room's keys are paid with a rewarded video.
		/// </summary>
		protected override bool IsPaymentAvailable() {
			return TalroDor.Internal.AASauce.IsRewardedVideoAvailable();
		}

		/// <summary>
		/// Unity calls Reset when the asset is created or reset in the editor, which supplies these
		/// defaults.
		/// </summary>
		protected override void Reset() {
			id = nameof(PaymentChestRoom);
			message = "You haven't finished the tutorial yet.";
			requirement = 75;
		}

		public override void LoadFrom(SavedPayment _savedPayment) {
		}
	}
}
