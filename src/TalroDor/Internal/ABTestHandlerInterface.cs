/*
 * Records the first install time and fixes the player's A/B cohort on the first launch, then
 * starts the level manager when the component wakes. Completing a cohort update raises the
 * initialization event, marks ABTestHandlerInterfaceSO as initialized and notifies its listeners.
 * UpdateCohort goes straight to that step, and subclasses can override each virtual step.
 */
using System;
using System.Globalization;
using TalroDor.Internal.ABTests;
using TalroDor.Internal.SOEvent;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace TalroDor.Internal
{
    public class ABTestHandlerInterface : MonoBehaviour
    {
        /// <summary>
        /// Needs _ABTestHandlerSO assigned before the call, because the loading itself happens in
        /// that object.
        /// </summary>
        public void LoadResources()
        {
            _ABTestHandlerSO.LoadResources();
        }
        [SerializeField] internal LevelManager _levelManager;
        public bool changeResolutionOnAndroid = true;
        public ABTestHandlerSO _ABTestHandlerSO;

        [NonSerialized] public static bool isInit = false;
        public bool RV_START = true;
        public static bool testingMeta = true;
        [SerializeField] private protected AAGameEvent OnABTestInitialized;
        [SerializeField] public AAABTests _AAABTests;
        [SerializeField] public GlobalVariables _GlobalVariables;

        // Dates
        public const string PlayerPrefFirstInstallDateTime = "FirstInstallDateTime";
        public const string PlayerPrefLastRetentionDayTracked = "LastRetentionDayTracked";
        const int MaxRetentionDayToRecord = 30;

        // A/B Test
        public const string PlayerPrefAbTestGroup = "ABCohort";
        bool _firstTimeUser;
        public static string currentRemoteCohort;
        
        public virtual void Awake()
        {
            // The install date doubles as the first-launch marker: a missing key yields the empty
            // default, so only a launch before any date was stored counts as first.
            _firstTimeUser = PlayerPrefs.GetString(PlayerPrefFirstInstallDateTime, string.Empty) == string.Empty;
            // Invariant culture keeps the stored text the same whatever the device locale.
            if (_firstTimeUser) PlayerPrefs.SetString(PlayerPrefFirstInstallDateTime, DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
            
            // The cohort is written on that launch only, so the player keeps it. Until remote
            // config has finished, it is the default cohort.
            if (_firstTimeUser) PlayerPrefs.SetString(PlayerPrefAbTestGroup, ABTestHandlerSO.remoteConfigDone ? currentRemoteCohort : AAABTests.DEFAULT_COHORT);
            InitLevelManager();
            if (GetSceneCount() == 1)
            {
                SceneManager.sceneLoaded += (arg0, mode) => { };
                SceneManager.sceneUnloaded += arg0 => { };
                SceneManager.activeSceneChanged += (arg0, scene) => { };
            }
        }
        
        public virtual void Start()
        {
            
        }

        public virtual void UpdateCohort()
        {
            OnUpdateCohortCompleted();
        }

        public virtual void InitLevelManager()
        {
            // Unity's object check is false for both an unassigned and a destroyed manager, so
            // Init is skipped in either case.
            if (_levelManager)
                _levelManager.Init();
        }
        public virtual void OnUpdateCohortCompleted()
        {
            if(OnABTestInitialized) OnABTestInitialized.Raise();
            // This sets the flag on ABTestHandlerInterfaceSO, not the isInit declared on this
            // component.
            ABTestHandlerInterfaceSO.isInit = true;
            // With no subscriber, the null-conditional call does nothing.
            ABTestHandlerInterfaceSO.OnInitializationDone?.Invoke();
        }

        public virtual void ResetGlobalVariableABTest()
        {
            
        }
        
        public void INIT_COHORT()
        {
        }

        /// <summary>
        /// The cohort written on the first launch.
        /// </summary>
        public static string GetPlayerTestGroup()
        {
            // Returns an empty string when no cohort has been stored yet.
            return PlayerPrefs.GetString(PlayerPrefAbTestGroup);
        }

        #region Level_Manager
        internal static int GetSceneCount()
        {
            // Counts the scenes currently loaded, so Awake adds its scene handlers only when a
            // single scene is open.
            return UnityEngine.SceneManagement.SceneManager.sceneCount;
        }
        #endregion Level_Manager
    }
}
