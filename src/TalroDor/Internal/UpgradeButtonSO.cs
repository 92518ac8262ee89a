using TalraTia.Tech.Items;
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The settings of one upgrade: its name (the level is kept under "Upgrade" + NAME), its
    /// starting and highest level, the value it gives a level, its prices and colours, and the
    /// currency it is paid with.
    /// </summary>
    [CreateAssetMenu(fileName = "Upgrade Button", menuName = "AA/UpgradeButtonSO")]
    public class UpgradeButtonSO : ScriptableObject
    {
        public GlobalString NAME;
        public GlobalAnimationCurved animCurved;
        public GlobalPlayerPrefsInt level;
        public GlobalFloat VALUE_TO_USE;

        /// <summary>
        /// Level 1 costs price0, and each further level multiplies it by priceBase * priceMult.
        /// </summary>
        public GlobalInt price0;
        public GlobalInt priceBase;
        public GlobalFloat priceMult;

        public GlobalListColor colors;
        public GlobalListColor RVColors;
        public Currency coin;
    }
}
