using System;
using System.Collections.Generic;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// The shop's content: its sub-shops, each with groups of categories.
    /// </summary>
    public class ShopData : ScriptableObject
    {
        public List<SubShopData> _SubShopData;

        [Serializable]
        public class SubShopData
        {
            public List<CategoryGroup> categoryGroups;
        }

        [Serializable]
        public class CategoryGroup
        {
            public List<CategoryData> categoryData;
        }
    }
}
