using System;
using UnityEngine;

namespace TalraTia.Tech.Items {
	/// <summary>
	/// A currency the player holds, such as the coins. Its amount is kept in PlayerPrefs under the
	/// asset's name, so it is back after a restart; every change is announced to the listeners.
	/// </summary>
	[CreateAssetMenu(fileName = "Currency", menuName = "TalraTia/Items/Currency")]
	public class Currency : Item {
		/// <summary>
		/// Raised when an amount is added, when the amount changes in any way, and after either.
		/// </summary>
		public event Action<Currency> OnCurrencyAdded;
		public event Action<Currency> OnCurrencyChanged;
		public event Action OnTotalChanged;

		public int GetValue() {
			return PlayerPrefs.GetInt(name, 0);
		}

		/// <summary>
		/// Adds without any animation or check; a negative amount takes away.
		/// </summary>
		public void ForceAdd(int _amount) {
			PlayerPrefs.SetInt(name, GetValue() + _amount);
			OnCurrencyAdded?.Invoke(this);
			OnCurrencyChanged?.Invoke(this);
			OnTotalChanged?.Invoke();
		}

		/// <summary>
		/// Sets the amount to this total.
		/// </summary>
		public void ForceValue(int _total) {
			PlayerPrefs.SetInt(name, _total);
			OnCurrencyChanged?.Invoke(this);
			OnTotalChanged?.Invoke();
		}

		/// <summary>
		/// Spends the amount when the player holds that much, then calls back; otherwise nothing
		/// is spent and there is no call back.
		/// </summary>
		public void Remove(int _amount, Action<Currency> _onRemoved) {
			if (GetValue() < _amount) return;
			PlayerPrefs.SetInt(name, GetValue() - _amount);
			OnCurrencyChanged?.Invoke(this);
			OnTotalChanged?.Invoke();
			_onRemoved?.Invoke(this);
		}

		public override void Collect(int _amount) {
			ForceAdd(_amount);
		}

		public override void LoadFrom(SavedItem _savedItem) {
			ForceValue((int) ((SavedCurrency) _savedItem).value);
		}
	}
}
