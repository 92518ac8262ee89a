using System;
using TalraTia.Tool.Shop;
using TMPro;
using UnityEngine;

namespace TalraTia.Tech.Items {
	/// <summary>
	/// An element of the shop: the item it gives, shown with its name and state (a skin locked,
	/// owned or equipped; a pack available or opened, as a bundle bought its most times is).
	/// Choosing an owned skin equips it. Once the element's payment is made, Pick gives the item,
	/// and a skin shows in the new-item popup.
	/// </summary>
	public class PaymentPicker : MonoBehaviour {
		public Item item;
		public TextMeshProUGUI text;

		public bool CanBeBought => item is Skin _skin ? !_skin.IsUnlocked : ((Pack) item).CanBeOpened && !(item is Bundle _bundle && _bundle.AmountAvailable <= 0);

		public virtual void Refresh() {
			var _skin = item as Skin;
			text.text = item.itemName + ": " + (_skin == null ? (CanBeBought ? "available" : "opened")
				: _skin.IsEquipped ? "equipped" : _skin.IsUnlocked ? "owned" : "locked");
		}

		public void Equip() {
			if (item is Skin _skin && _skin.IsUnlocked) Shop.Instance.Equip(_skin);
		}

		public void Pick() {
			if (item is Skin _skin) {
				Shop.Instance.UnlockWithVirtualMoney(_skin);
				var _popup = TalroDor.Internal.PanelNewItemUnlockedControllerSO.instance;
				_popup.Show(Array.Find(_popup.GetComponentsInChildren<TalroDor.Internal.Item>(true), _shown => _shown.name == _skin.name));
			}
			else item.Collect(1);
			Shop.Instance.Refresh();
		}
	}
}
