namespace TalraTia.Tech.Items {
	/// <summary>
	/// A payment of a price in a currency: available while the player holds that much. It counts
	/// the purchases made with it.
	/// </summary>
	public class PaymentCurrency : Payment {
		public Currency currency;
		public int price;
		public int numberOfPurchaseDone;

		protected override bool IsPaymentAvailable() => currency.GetValue() >= price;

		public override void LoadFrom(SavedPayment _savedPayment) {
			numberOfPurchaseDone = ((SavedPaymentCurrency) _savedPayment).numberOfPurchaseDone;
		}
	}
}
