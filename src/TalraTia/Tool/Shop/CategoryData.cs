/*
 * A singleton asset holding a shop category's sub-categories, colors and page prefab; it passes
 * item visits down to its sub-categories and builds the category's page inside a scroll view.
 */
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
        public List<SubCategoryData> subCategories = new List<SubCategoryData>();

        public CategoryColorsData colorsData;
        public CategoryVisual categoryPrefab;

        [SerializeField] internal SubCategorySkinData _CurrencySubCat;
        [SerializeField] internal SubCategorySkinData _RVSubCat;
        [SerializeField] internal SubCategorySkinData _ChestRoomSubCat;

        /// <summary>
        /// Base singleton setup runs before WaitForDataInit is started.
        /// </summary>
        public override void INIT()
        {
            base.INIT();

            WaitForDataInit();
        }

        /// <summary>
        /// Items are visited one sub-category at a time, in list order. With no sub-categories, the
        /// action never runs.
        /// </summary>
        public void DoOnAllItems(Action<Item> _action)
        {
            foreach (var _subCategory in subCategories)
                _subCategory.DoOnAllItems(_action);
        }

        /// <summary>
        /// Adds the category's page to the shop's pages, with its dots zone.
        /// </summary>
        public CategoryVisual AddShopCategory(ScrollRect _scrollRect, Transform _subCategoryDotsZoneParent)
        {
            // The page is parented to the scroll view's content so it scrolls with the other
            // pages.
            var _visual = Instantiate(categoryPrefab, _scrollRect.content);
            _visual.Init(this, _subCategoryDotsZoneParent);
            return _visual;
        }
    }
}
