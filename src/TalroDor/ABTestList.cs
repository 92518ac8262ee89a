/*
 * Serializable set of A/B test flags under one name, each a bool that defaults to false.
 */
namespace TalroDor
{
    /// <summary>
    /// Serializable lets Unity show and save it when held as a field on a component or asset.
    /// </summary>
    [System.Serializable]
    public class ABTestList
    {
        /// <summary>
        /// Same name field shape as ABTestName.
        /// </summary>
        public string _name;

        /// <summary>
        /// Flags are grouped by the number after ABT_; order within a group carries no meaning in
        /// this code.
        /// </summary>
        public bool ABT_210_COLLECTI_IN_GAME;

        public bool ABT_210_PATTERN_OF_COINS;

        public bool ABT_210_X5_COINS_RV;

        public bool ABT_210_ZONING;

        public bool ABT_200_COIN_RV_MULT;

        public bool ABT_201_NO_FS_LVL1;

        public bool ABT_210_BETTER_ONBOARDING;

        public bool ABT_210_REVIVE_GAME_OVER;

        public bool ABT_210_TRANSITION;

        public bool ABT_200_AIRPLANE_FIGHT;

        public bool ABT_200_NO_FS_LVL2;

        public bool ABT_200_NO_FS_LVL3;

        public bool ABT_200_RAINBOW_COLOR;

        public bool ABT_200_REVIVE;

        public bool ABT_201_FS_30_45_3;

        public bool ABT_201_RAINBOW_WATER;

        public bool ABT_210_ADAPT_DIFFICULTY;

        public bool ABT_210_FAKE_LEADERBOARD;

        public bool ABT_210_FEVER;

        public bool ABT_210_NO_RV_MULT;

        public bool ABT_210_RV_TRY_SKIN;

        public bool ABT_210_SHOP_AND_PROG;

        /// <summary>
        /// Flags with xxx in place of a number form their own group.
        /// </summary>
        public bool ABT_xxx_CHANGE_COLOR;

        public bool ABT_xxx_NO_BONUS_LEVEL;

        public bool ABT_xxx_NO_LEVEL_TUTO;

        /// <summary>
        /// From here flags sit in unbroken blocks per number prefix instead of separated lines.
        /// </summary>
        public bool ABT_220_SPRITE_ALL_SKINS;
        public bool ABT_220_NO_DELTA_TIME;
        public bool ABT_220_NO_ADS;
        public bool ABT_220_NO_ADS_AT_GAME_OVER;
        public bool ABT_220_LEVEL_BONUS;
        public bool ABT_220_SPRITE_PIXELS;

        /// <summary>
        /// Each flag is read by name, so renaming one breaks any saved data or code that refers to
        /// it.
        /// </summary>
        public bool ABT_230_ISLANDS;
        public bool ABT_230_LIVES;
        public bool ABT_230_QUESTS;
        public bool ABT_230_TOUCH_TO_CONTINUE;
        public bool ABT_230_WHITE_GRADIENT;
        public bool ABT_230_BANNER_AT_END_LVL1;
        public bool ABT_230_KEYS_CHEST;
        public bool ABT_230_NOTIF;
        public bool ABT_230_TEXT_TAP_TO_CONTINUE;
        public bool ABT_230_BTN_RETRY_GAME_OVER;
        public bool ABT_230_TOUCH_TO_CONTINUE_GAMEOVER;
    }
}
