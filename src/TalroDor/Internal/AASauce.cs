using System;
using System.Collections.Generic;
using UnityEngine;
using TalroDor.Internal.Settings;
using System.Net.NetworkInformation;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

namespace TalroDor.Internal
{
    public class AASauce : MonoBehaviour
    {
        #region Variables
        [NonSerialized] public static AASauce instance;
        #region Private
        private static bool _canShowPopupContinue;
        [SerializeField] private GlobalInt LEVEL_PLAYED_SINCE_WAKE_UP;
        [SerializeField] private GlobalInt FS_INTERSTITIAL_COUNT;
        [SerializeField] private GlobalBool useLoadingPage;
        [SerializeField] private GlobalFloat screenWidth;
        [SerializeField] private GlobalFloat screenHeight;
        [SerializeField] private GlobalFloat screenRatioWidthHeight;
        [SerializeField] private GlobalFloat screenRatioHeightWidth;

        [SerializeField] private AdsManager _adsManager;
        [SerializeField] private AAAnalytics analytics;
        [SerializeField] private float lastTimeInterstitialShowed;
        
        private static bool _bannerShouldShow;
        private WaitForSecondsRealtime wait;
        private bool sceneCallBackInitialisationDone;
        private AsyncOperation _async;
        private bool adsListenerInitDone;
        private int numberOfPlayInThisSessionWithoutAds;
        #endregion
        #region Public
        public SOEvent.AAGameEventIntInt initMenuManager;
        public GameObject[] toDestroyWhenLoaded;
        public static bool canShowPopupContinue
        {
            get { return _canShowPopupContinue; }
            set { _canShowPopupContinue = value; }
        }
        public static bool CAN_DISPLAY_CROSS_PROMO;

        #endregion
        #endregion

        #region Properties
        [SerializeField]
        private AASauceSettings _AASauceSettings
        {
            get
            {
                return AASauceSettings.instance;
            }
        }

        public static bool CAN_DISPLAY_ADS
        {
            get
            {
                return instance.CanDisplayAds();
            }
        }

        public static string appName {get { return AASauceSettings.instance._name; }}
        public static bool isInit {get { return instance != null; }}

        #endregion

        /// <summary>
        /// A level starts: analytics is told.
        /// </summary>
        public static void OnGameStarted(int currentLevel){
            if(instance.analytics != null && instance.analytics.enableAnalytics) instance.analytics.OnGameStarted(currentLevel);
        }

        [ContextMenu("SHOW_CROSS_PROMO_EDITOR")]
        private void SHOW_CROSS_PROMO_EDITOR()
        {
            ShowCrossPromo();
        }

        public static void ShowCrossPromo()
        {
        }

        public static void HideCrossPromo()
        {
        }

        public void OnGameManagerStarted()
        {
            
        }

        /// <summary>
        /// A level ends, won or lost: analytics is told, and the play counts towards the next
        /// interstitial.
        /// </summary>
        public void OnLevelCompleted(int currentLevel, bool levelCompleted, int score){
            if(analytics != null && analytics.enableAnalytics) analytics.OnGameFinished(currentLevel, levelCompleted, score);
            numberOfPlayInThisSessionWithoutAds++;
        }

        private void InitSceneCallbacks()
        {
            wait = new WaitForSecondsRealtime(0f);
            SceneManager.sceneUnloaded += SceneManagerOnSceneUnloaded;
        }

        private void Awake()
        {
            instance = this;
            initMenuManager?.AddListener(OnGameManagerStarted);
            sceneCallBackInitialisationDone = false;
            if (analytics == null) analytics = Resources.Load<AAAnalytics>(AAAnalytics.fileName);
            if (analytics != null)
            {
                if (analytics.enableAnalytics) analytics.Init();
            }
            else
            {
                Debug.Log("No analytics settings found");
            }

            if(AABuildDefines.Are3PLAdsEnabled)
            {
                if (adsListenerInitDone == false)
                {
                    if (_AASauceSettings.enableSplashScreen == false)
                    {
                        InitAdsListener();
                    }
                    adsListenerInitDone = true;
                }
            }

            if (FS_INTERSTITIAL_COUNT != null && _AASauceSettings.numberOfGamePlayedToShowInterstitial > 1)
            {
                FS_INTERSTITIAL_COUNT.value = (int)Random.Range(0f, _AASauceSettings.numberOfGamePlayedToShowInterstitial);
            }
        }

        public void LoadingPageFillAmountImageDone()
        {
            transform.DOMoveX(5000f, 1f);
        }

        private void SceneManagerOnSceneUnloaded(Scene arg0)
        {
            initMenuManager.Raise(0, 10);
        }


        // Start is called before the first frame update
        private void Start()
        {
            RemoteConfig_RatingPopup();
            Debug.Log("AA - AASauce - CanDisplayAds : " + AARemoteConfig.CAN_DISPLAY_ADS);
        }

        private void RemoteConfig_RatingPopup()
        {

        }

        /// <summary>
        /// Initialises the ads SDK, with AAUnityAds as its listener.
        /// </summary>
        public void InitAdsListener()
        {
            AAUnityAds.instance.InitializeAds();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnMainSceneWillBeReloaded()
        {
            transform.localPosition = new Vector3(-4200f, 0f, 0f);
            transform.DOLocalMoveX(0f, 1f);
        }

        public bool CanDisplayAds()
        {
            var shouldShowByConvertion = AAPlayerPrefs.SESSION_ID > 2;
            var shouldShowByRatio = numberOfPlayInThisSessionWithoutAds % 3 == 0 || FS_INTERSTITIAL_COUNT.value <= 0;
            return shouldShowByRatio && shouldShowByConvertion && AARemoteConfig.CAN_DISPLAY_ADS && !AAPlayerPrefs.NO_ADS;
        }
        
        public static void ResetCanDisplayAdsCondition() {
            instance.numberOfPlayInThisSessionWithoutAds = 0;
            if (instance.FS_INTERSTITIAL_COUNT == null) return;
            instance.FS_INTERSTITIAL_COUNT.value = (int)Random.Range(0f, instance._AASauceSettings.numberOfGamePlayedToShowInterstitial);
        }

        
        public static void ShowInterstitial(Action MyInterstitialCompleteCallback, bool isSuccess, string placement)
        {
#if UNITY_EDITOR
            MyInterstitialCompleteCallback?.Invoke();
            ResetCanDisplayAdsCondition();
#endif

#if !UNITY_EDITOR
            instance._adsManager.CanLoadInterstitiel();
            
            #region Fs Ads
            if (!instance.CanDisplayAds())
            {
                MyInterstitialCompleteCallback?.Invoke();
                return;
            }

            ResetCanDisplayAdsCondition();

            var mediationManager = instance._adsManager.mediationManager;
            if (mediationManager.currentAdProvider != AdProvider.AirBridge)
            {
                var localisation = placement ?? "";
                AAAirbridgeAnalytics.FSImpression(localisation);
            }
            
            void InterstitialClosedCallBack()
            {
                var placementToLog = (placement != null) ? placement : "";
                AAAnalytics.FullScreenShown(new Dictionary<string, object>{ { AAAnalytics.placementName, placementToLog }, { AAAnalytics.success, string.Empty + isSuccess } }, isSuccess);
                MyInterstitialCompleteCallback?.Invoke();
            }

            instance._adsManager.ShowInterstitial(InterstitialClosedCallBack);
            #endregion
#endif
        }

        public static bool IsRewardedVideoAvailable()
        {
            return instance._adsManager.IsRewardedLoaded();
        }

        public static void ShowRewardedVideo(Action<bool> OnSuccess, string RewardedType = "Default")
        {
#if UNITY_EDITOR
            OnSuccess?.Invoke(true);
            return;
#endif

            instance._adsManager.CanLoadRewarded();

            var mediationManager = instance._adsManager.mediationManager;
            if (mediationManager.currentAdProvider != AdProvider.AirBridge)
            {
                var localisation = RewardedType ?? "";
                AAAirbridgeAnalytics.RVImpression(localisation);
            }
            
            instance._adsManager.ShowRewarded(success =>
            {
                var placementToLog = RewardedType ?? "";
                AAAnalytics.RewardedShown(new Dictionary<string, object>() { { AAAnalytics.placementName, placementToLog }, { AAAnalytics.success, (success) ? "Success" : "Failed" } }, true, placementToLog);
                if (success == false)
                {
                    AADialogBox.instance.OpenNoInternetTextView();
                    return;
                }

                AAPlayerPrefs.TOTAL_REWARDED_VIDEOS_SHOWED = AAPlayerPrefs.TOTAL_REWARDED_VIDEOS_SHOWED + 1;
                OnSuccess?.Invoke(success);
            });
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if(analytics != null && analytics.enableAnalytics) analytics.AppPause(pauseStatus);
        }

        private void OnApplicationQuit()
        {
            
        }

        private void OnDisable()
        {
            sceneCallBackInitialisationDone = false;
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                initMenuManager?.RemoveListener(OnGameManagerStarted);
            }
        }

        private void ResetSettingsFPS()
        {
#if UNITY_EDITOR
            Application.targetFrameRate = 30;
#elif UNITY_ANDROID
            Application.targetFrameRate = 30;
#elif UNITY_IOS
            Application.targetFrameRate = 30;
#else
            Application.targetFrameRate = -1;
#endif

        }
    }
}
