using TalroDor.Internal.Settings;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using TalraTia.Tech;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.Shop
{
    public partial class CategoryData : SOSingleton<CategoryData>
    {
        public List<SubCategoryData> subCategories => null;

        public CategoryColorsData colorsData;
        public CategoryVisual categoryPrefab;

        /// <summary>
        /// Serialized so the skins are assigned in the Inspector while staying internal to the
        /// assembly.
        /// </summary>
        [SerializeField] internal SubCategorySkinData _CurrencySubCat;
        [SerializeField] internal SubCategorySkinData _RVSubCat;
        [SerializeField] internal SubCategorySkinData _ChestRoomSubCat;

        public override void INIT()
        {
            base.INIT();

            // Base INIT runs first, so whatever it sets up is in place before the wait starts.
            WaitForDataInit();
        }

        public void DoOnAllItems(Action<Item> _action)
        {
            
        }

        public CategoryVisual AddShopCategory(ScrollRect _scrollRect, Transform _subCategoryDotsZoneParent)
        {
            return null;
        }
    }
}
