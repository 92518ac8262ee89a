namespace TalraTia.Tech.Items {
	/// <summary>
	/// A payment made with a currency.
	/// </summary>
	public abstract class PaymentCurrency : Payment {
	}
}
