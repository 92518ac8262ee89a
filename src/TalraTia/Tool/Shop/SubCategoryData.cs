using System;
using TalraTia.Tech.Items;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// A subcategory of a shop category: a group of items under a title, its asset's name.
    /// </summary>
    public class SubCategoryData : ScriptableObject
    {
        /// <summary>
        /// Unity calls Reset when the asset is created or reset in the inspector.
        /// </summary>
        protected virtual void Reset() { }

        /// <summary>
        /// Calls the action on each item of the subcategory; each kind visits its own.
        /// </summary>
        public virtual void DoOnAllItems(Action<Item> _action) { }
    }
}
