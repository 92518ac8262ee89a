/*
 * A shop subcategory that keeps its skins in a list and hands each one, in list order, to the
 * action the shop passes in.
 */
using System;
using System.Collections.Generic;
using TalraTia.Tech.Items;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// A sub-category of the shop that holds skins.
    /// </summary>
    [CreateAssetMenu(fileName = "SubCategorySkin", menuName = "TalraTia/Shop/Sub Category/Skin")]
    public class SubCategorySkinData : SubCategoryData
    {
        public List<Skin> skins;

        public override void DoOnAllItems(Action<Item> _action)
        {
            // With a null action, the loop still runs but calls nothing.
            foreach (var _skin in skins)
                _action?.Invoke(_skin);
        }
    }
}
