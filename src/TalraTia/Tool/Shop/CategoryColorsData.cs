using UnityEngine;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// The colours of a category's page; the pages here are drawn with the defaults.
    /// </summary>
    public class CategoryColorsData : ScriptableObject
    {
    }
}
