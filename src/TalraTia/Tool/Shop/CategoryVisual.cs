using TalraTia.Tech.Items;
using TMPro;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// A category's page in the shop: under each subcategory's title, an element per item, made
    /// from the prefab that fits the item's payment (a price in a currency, a video, or else one
    /// that can't be bought here); and the category's dots zone, a label per subcategory.
    /// </summary>
    public class CategoryVisual : MonoBehaviour
    {
        public TextMeshProUGUI titlePrefab;
        public PaymentButton currencyElementPrefab;
        public PaymentPicker rvElementPrefab, otherElementPrefab;
        public SubCategoryDotsZone dotsZonePrefab;

        public void Init(CategoryData _category, Transform _subCategoryDotsZoneParent)
        {
            var _dotsZone = Instantiate(dotsZonePrefab, _subCategoryDotsZoneParent);
            foreach (var _subCategory in _category.subCategories)
            {
                Instantiate(titlePrefab, transform).text = _subCategory.name;
                _dotsZone.textButtonCategories.Add(Instantiate(titlePrefab, _dotsZone.transform));
                _dotsZone.textButtonCategories[_dotsZone.textButtonCategories.Count - 1].text = _subCategory.name;
                _subCategory.DoOnAllItems(_item =>
                {
                    var _payment = _item is Bundle _bundle ? _bundle.payment : ((Skin) _item).payment;
                    var _element = Instantiate(_payment is PaymentCurrency ? currencyElementPrefab
                        : _payment is PaymentRV ? rvElementPrefab : otherElementPrefab, transform);
                    _element.item = _item;
                    if (_element is PaymentButton _button)
                        _button.payment = (PaymentCurrency) _payment;
                    _element.Refresh();
                });
            }
        }
    }
}
