using UnityEngine;

namespace TalraTia.Tech.Items {
	public abstract class Payment : ScriptableObject {
		public string id;
		/// <summary>
		/// Set once the payment has been made.
		/// </summary>
		public bool hasBeenBought;

		/// <summary>
		/// Callers read availability through this property; subclasses supply the check.
		/// </summary>
		public bool IsAvailable => IsPaymentAvailable();

		protected abstract bool IsPaymentAvailable();

		protected virtual void Reset() { }

		public abstract void LoadFrom(SavedPayment _savedPayment);
	}
}
