using System.Collections.Generic;
using TalraTia.Tech.Items;
using UnityEngine;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// A sub-category of the shop that holds skins.
    /// </summary>
    public class SubCategorySkinData : ScriptableObject
    {
        public List<Skin> skins;
    }
}
