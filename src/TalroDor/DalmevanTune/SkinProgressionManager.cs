using TalraTia.Tech.Items;
using TalraTia.Tool.Shop;
using UnityEngine;

namespace TalroDor.DalmevanTune
{
    public static class SkinProgressionManager
    {
        /// <summary>
        /// Public key string; changing it stops matching values already saved under it.
        /// </summary>
        public const string SkinProgressionSave = "DalmevanSkinProgressionSave";
        public const int StepsNeeded = 10;

        /// <summary>
        /// The share of the steps made toward the next skin, from 0 to 1.
        /// </summary>
        public static float ProgressPercent
        {
            get {
                return (float) _progress / StepsNeeded;
            }
        }

        /// <summary>
        /// Private, so only this class can change the step count.
        /// </summary>
        private static int _progress
        {
            get {
                return PlayerPrefs.GetInt(SkinProgressionSave);
            }
            set {
                PlayerPrefs.SetInt(SkinProgressionSave, value);
            }
        }

        /// <summary>
        /// A step more toward the next skin; after the last step, the count starts again.
        /// </summary>
        public static void DoProgress()
        {
            _progress = _progress % StepsNeeded + 1;
        }

        /// <summary>
        /// The first skin of the shop not yet owned, or null when all are.
        /// </summary>
        public static Skin GetNextSkin()
        {
            return Shop.Instance.items.Find(_skin => !_skin.IsUnlocked);
        }
    }
}
