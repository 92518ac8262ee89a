using System;
using UnityEngine;

namespace TalraTia.Tech.Items
{
	/// <summary>
	/// A skin of the shop, unlocked by its payment. Whether it is collected (owned) and used
	/// (equipped) is kept in PlayerPrefs under the asset's name, so both are back after a restart.
	/// </summary>
	public class Skin : Item
	{
		/// <summary>
		/// Raised when a skin is collected, wherever from.
		/// </summary>
		public static event Action<Skin> OnSkinCollected;

		public Payment payment;

		public bool IsUnlocked
		{
			get => PlayerPrefs.GetInt(name + "_collected") == 1;
			set => PlayerPrefs.SetInt(name + "_collected", value ? 1 : 0);
		}

		public bool IsEquipped
		{
			get => PlayerPrefs.GetInt(name + "_used") == 1;
			set => PlayerPrefs.SetInt(name + "_used", value ? 1 : 0);
		}

		public override void Collect(int _amount)
		{
			IsUnlocked = true;
			OnSkinCollected?.Invoke(this);
		}

		public override void LoadFrom(SavedItem _savedItem)
		{
			var _savedSkin = (SavedSkin) _savedItem;
			IsUnlocked = _savedSkin.isCollected;
			IsEquipped = _savedSkin.isUsed;
		}
	}
}
