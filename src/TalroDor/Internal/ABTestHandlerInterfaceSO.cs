/*
 * Holds A/B test settings in a singleton asset: plain feature flags, switches read through
 * GlobalBool values, and shortcuts into the shop data for the first page's payments. LoadResources
 * fills the level manager, global variables and test assets at run time. INIT runs the base setup
 * and then the DOInstanceInit hook. The static isInit and OnInitializationDone are set and fired
 * from ABTestHandlerInterface when its cohort update completes, and the DO methods are empty hooks
 * for subclasses.
 */
using System;
using TalroDor.Internal.ABTests;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using TalraTia.Tech.Items;
using TalraTia.Tool.Shop;

namespace TalroDor.Internal
{
    public class ABTestHandlerInterfaceSO : SOSingleton<ABTestHandlerInterfaceSO>
    {
        /// <summary>
        /// Static and not serialized, so the value belongs to the type during play and is not
        /// stored in the asset.
        /// </summary>
        [NonSerialized] public static bool isInit = false;
        /// <summary>
        /// Called once the A/B settings are loaded.
        /// </summary>
        [NonSerialized] public static Action OnInitializationDone;
        /// <summary>
        /// The levels from which the wheel of fortune and the shop are offered.
        /// </summary>
        public int wheelFirstOfferingTurn = 3, shopDisplayLevel = 3;


        internal bool TOUCH_TO_CONTINUE_GAMEOVER = false;
        public bool BTN_RETRY_GAME_OVER = false;
        internal bool TOUCH_TO_CONTINUE = false;
        public bool REVIVE_AT_GAME_OVER = false;
        public bool X5_COIN_RV = false;
        public bool FAKE_LEADERBOARD = false;
        public bool NO_FS_LVL_1 = false;
        public bool NO_FS_LVL_2 = false;
        public bool NO_FS_LVL_3 = false;
        public bool NO_ADS_AT_GAME_0VER = false;
        public bool TEXT_TAP_TO_CONTINUE = false;

        /// <summary>
        /// A flag is on while its global value is true.
        /// </summary>
        public bool QUESTS => _USE_QUEST.value;
        
        /// <summary>
        /// Starts false, and USE_GRID_STEP_FOR_BONUS starts true, unless the asset sets them
        /// otherwise.
        /// </summary>
        [SerializeField] public GlobalBool BONUS_LEVEL = new GlobalBool(false);
        [SerializeField] public GlobalBool USE_GRID_STEP_FOR_BONUS = new GlobalBool(true);
        public bool activateFadeTransition = false;
        
        [SerializeField] internal LevelManager _levelManager;

        [SerializeField] internal GlobalBool _USE_SOUND, _USE_NEW_LEVELS, _USE_SHOP, _USE_CHEST_ROOM, _USE_DAILY_GIFT, _USE_PROGRESSION_SKIN_END,
            _USE_WHEEL_OF_FORTUNE, _USE_CLAIM_WHEEL_BUTTON_MINI_GAME;
        [SerializeField] internal GlobalBool _USE_QUEST;
        public SubCategorySkinData _SubCategorySkinDataP01, _SubCategorySkinDataP02, _SubCategorySkinDataP03;
        public ShopData shopData;
        public CategoryData coin_3_pages;
        public PaymentChestRoom _PaymentChestRoom;

        [NonSerialized] public static bool remoteConfigDone = false;
        
        [SerializeField]
        internal GlobalBool _SHOW_SHOP_PAGE_1,
            _SHOW_SHOP_PAGE_2,
            _SHOW_SHOP_PAGE_3;

        /// <summary>
        /// Each store page shows while its global value is true.
        /// </summary>
        public bool showStorePage1 => _SHOW_SHOP_PAGE_1.value;
        public bool showStorePage2 => _SHOW_SHOP_PAGE_2.value;
        public bool showStorePage3 => _SHOW_SHOP_PAGE_3.value;
        /// <summary>
        /// Defaults to false, while the field of the same name on ABTestHandlerInterface defaults
        /// to true.
        /// </summary>
        public bool RV_START = false;
        public static bool testingMeta = true;

        /// <summary>
        /// Requires shopData set, with at least one sub shop, one category group and two category
        /// entries, or reading this throws. The payment is taken from the second entry, and the
        /// currency payment on the next line from the first.
        /// </summary>
        public Payment _PaymentP01 => shopData._SubShopData[0].categoryGroups[0].categoryData[1].payment;
        public PaymentCurrency _PaymentCurrencyP01 => shopData._SubShopData[0].categoryGroups[0].categoryData[0].paymentCurrency;
        /// <summary>
        /// Folder inside Resources: LoadResources appends the asset name, so "GlobalVariablesA" is
        /// loaded from "MenuManager/Global Varialbles/GlobalVariablesA".
        /// </summary>
        public const string _path = "MenuManager/Global Varialbles/";
        [SerializeField] private protected AAGameEvent OnABTestInitialized;
        [SerializeField] public AAABTests _AAABTests;
        [SerializeField] public GlobalVariables _GlobalVariables;
        
        public void LoadResources()
        {
            _levelManager = LevelManager.instance;
            // Resources.Load returns null when no asset of that type exists at the path, leaving
            // the field null.
            _GlobalVariables = Resources.Load<GlobalVariables>($"{_path}GlobalVariablesA");
            _AAABTests = Resources.Load<AAABTests>($"{_path}ABTestsA");
        }

        public override void INIT()
        {
            // The hook runs after the base INIT, so an override of DOInstanceInit comes after
            // whatever that call sets up.
            base.INIT();
            DOInstanceInit();
        }
        
        public virtual void DOInstanceInit()
        {
        }

        public virtual void DOAwake()
        {
        }

        public virtual void DOUpdateCohort()
        {
        }

        public virtual void DOResetGlobalVariableABTest()
        {
        }
    }
}
