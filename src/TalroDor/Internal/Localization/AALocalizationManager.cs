using I2.Loc;
using UnityEngine;
using TalroDor.Internal.Settings;

namespace TalroDor.Internal.Localization
{
    public static class AALocalizationManager
    {
        private static string translation;

        /// <summary>
        /// Static flags hold the last result for the whole session and read false before
        /// CheckIfEnglishOrChineseOrJapanese runs.
        /// </summary>
        public static bool isEnglishLangage;
        public static bool isChinese;
        public static bool isJapanese;
        public static bool isFrench;
        public static bool isKorean;

        public static void CheckIfEnglishOrChineseOrJapanese()
        {
             
        }

        /// <summary>
        /// The term's text in the current language, or null when it has none, so the caller's
        /// fallback applies.
        /// </summary>
        public static string Translate(string s)
        {
            translation = LocalizationManager.GetTranslation(s);
            return translation;
        }
    }
}
