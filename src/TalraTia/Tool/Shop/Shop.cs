using System.Collections.Generic;
using System.Linq;
using TalraTia.Tech;
using TalraTia.Tech.Items;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// The kinds of item of the shop.
    /// </summary>
    public enum ItemCategory
    {
        Skin,
    }

    /// <summary>
    /// The shop: its categories, each a page of its canvas, the one on screen, and the skins they
    /// hold. Unlocking, locking and equipping go through it; the skin equipped is announced
    /// (onSkinUpdated) when it changes and when the scene starts.
    /// </summary>
    public class Shop : SingletonMB<Shop>
    {
        public List<CategoryData> categories;
        public CategoryData currentCategory;
        public ScrollRect scrollRect;
        public Transform subCategoryDotsZoneParent;
        [SerializeField] private AAGameEventSkin onSkinUpdated;

        /// <summary>
        /// Every skin of the categories, in their order.
        /// </summary>
        public List<Skin> items
        {
            get
            {
                var _items = new List<Skin>();
                foreach (var _category in categories)
                    _category.DoOnAllItems(_item => { if (_item is Skin _skin && !_items.Contains(_skin)) _items.Add(_skin); });
                return _items;
            }
        }

        public IEnumerable<Skin> Collected => items.Where(_skin => _skin.IsUnlocked);

        private void Awake()
        {
            currentCategory = categories[0];
            foreach (var _category in categories)
                _category.AddShopCategory(scrollRect, subCategoryDotsZoneParent);
        }

        private void Start()
        {
            var _equipped = items.Find(_skin => _skin.IsEquipped);
            if (_equipped != null)
                onSkinUpdated.Raise(_equipped);
        }

        /// <summary>
        /// A skin of the shop not owned yet, picked at random; null when every one is owned.
        /// </summary>
        public static void GetRandomUnlockableItem(ItemCategory _category, out Skin _item)
        {
            var _unlockable = Instance.items.FindAll(_skin => !_skin.IsUnlocked);
            _item = _unlockable.Count == 0 ? null : _unlockable[Random.Range(0, _unlockable.Count)];
        }

        public void UnlockWithVirtualMoney(Skin _skin) => _skin.Collect(1);

        public void Lock(Skin _skin) => _skin.IsUnlocked = _skin.IsEquipped = false;

        public void Equip(Skin _skin)
        {
            foreach (var _other in items)
                _other.IsEquipped = _other == _skin;
            onSkinUpdated.Raise(_skin);
            Refresh();
        }

        /// <summary>
        /// The elements show the states and prices as they are now.
        /// </summary>
        public void Refresh()
        {
            foreach (var _picker in GetComponentsInChildren<PaymentPicker>(true))
                _picker.Refresh();
            foreach (var _button in GetComponentsInChildren<RVOnlyButton>(true))
                _button.UpdateInteractivity();
        }
    }
}
