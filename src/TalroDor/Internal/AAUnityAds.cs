using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace TalroDor.Internal
{
    public class AAUnityAds : AAMonoBehaviour, IUnityAdsInitializationListener, IUnityAdsLoadListener, IUnityAdsShowListener
    {
        public static AAUnityAds instance;
        
        [SerializeField] string _androidGameId => AABuildDefines.UnityAdsGameAndroid;
        [SerializeField] string IOSGameId => AABuildDefines.UnityAdsGameIOS;
        bool _enablePerPlacementMode = true;
        string _gameId;
        bool _testMode;

        string banner_android;
        string banner_iOs;
        string banner_ad;
        string fs_android;
        string fs_iOs;
        string fs_ad;
        string rv_android;
        string rv_iOs;
        string rv_ad;

        private Action<bool> OnSuccess;
        /// <summary>
        /// Runs when the interstitial being shown is closed, or could not be shown.
        /// </summary>
        private Action OnInterstitialClosed;
        public bool bannerShowed;

        void Awake()
        {
            GetUnityAdsId();
            // A build for neither platform (the one run here) takes the Android ids, as the editor
            // takes the Android game id.
#if !UNITY_IOS
            _gameId = _androidGameId;
            
            banner_android = AABuildDefines.UnityBannerIDAndroid;
            fs_android = AABuildDefines.UnityFullscreenIDAndroid;
            rv_android = AABuildDefines.UnityRewardedIDAndroid;

            banner_ad = banner_android;
            fs_ad = fs_android;
            rv_ad = rv_android;
#elif UNITY_IOS
            _gameId = IOSGameId;
            
            banner_iOs = AABuildDefines.UnityBannerIDIOS;
            fs_iOs = AABuildDefines.UnityFullscreenIDIOS;
            rv_iOs = AABuildDefines.UnityRewardedIDIOS;

            banner_ad = banner_iOs;
            fs_ad = fs_iOs;
            rv_ad = rv_iOs;
#endif
#if UNITY_EDITOR
            _testMode = true;
            _gameId = _androidGameId;
#endif
            if (instance != null)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public static void GetUnityAdsId()
        {
            var parsedData = Resources.Load<TextAsset>(AABuildDefines._3PLSettingFile).text;
            var rawTokens = parsedData.Replace("\r", "").Split('\n');
            for (var i = 0; i < rawTokens.Length; i++) {
                 string[] tokens = rawTokens[i].Split (':');
                switch (tokens[0]) {
                    case "androidGameId":
                        AABuildDefines.UnityAdsGameAndroid = tokens[1];
                        break;
                    case "iosGameId":
                        AABuildDefines.UnityAdsGameIOS = tokens[1];
                        break;
                    case "fullscreenIdAndroid":
                        AABuildDefines.UnityFullscreenIDAndroid = tokens[1];
                        break;
                    case "rewardedIdAndroid":
                        AABuildDefines.UnityRewardedIDAndroid = tokens[1];
                        break;
                    case "bannerIdAndroid":
                        AABuildDefines.UnityBannerIDAndroid = tokens[1];
                        break;
                    case "fullscreenIdIos":
                        AABuildDefines.UnityFullscreenIDIOS = tokens[1];
                        break;
                    case "rewardedIdIos":
                        AABuildDefines.UnityRewardedIDIOS = tokens[1];
                        break;
                    case "bannerIdIos":
                        AABuildDefines.UnityBannerIDIOS = tokens[1];
                        break;
                }
            }
        }
        
        
        public void InitializeAds() { StartCoroutine(COStart()); }

        IEnumerator COStart()
        {
            yield return new WaitForSecondsRealtime(0f);
            print("Unity: start");
            string AdsVariant = AdsVariants.Get();
            if (AdsVariant != AdsVariants.AB_WITH_ADS)
            {
                _testMode = false;
            }

            if (Advertisement.isInitialized == false) Advertisement.Initialize(_gameId, _testMode, this);
        }

        public void LoadRV()
        {
            string AdsVariant = AdsVariants.Get();
            if (AdsVariant == AdsVariants.AB_WITH_ADS)
            {
                Advertisement.Load(rv_ad, this);
            }
        }

        public bool IsReadyRV()
        {
            return Advertisement.isInitialized && Advertisement.IsReady(rv_ad);
        }

        public bool ISReadyFS()
        {
            return Advertisement.isInitialized && Advertisement.IsReady(fs_ad);
        }

        public void ShowRV(Action<bool> _OnSuccess)
        {
            OnSuccess = _OnSuccess;

            Advertisement.Show(rv_ad, this);
        }

        public void LoadInterstitial()
        {
            string AdsVariant = AdsVariants.Get();
            if (AdsVariant == AdsVariants.AB_WITH_ADS)
            {
                Advertisement.Load(fs_ad, this);
            }
        }

        public void ShowInterstitial(Action onClosed)
        {
            OnInterstitialClosed = onClosed;
            Advertisement.Show(fs_ad, this);
        }

        public void LoadBanner()
        {
            string AdsVariant = AdsVariants.Get();
            if (AdsVariant == AdsVariants.AB_WITH_ADS)
            {
                var options = new BannerLoadOptions
                {
                    loadCallback = OnBannerLoaded,
                    errorCallback = OnBannerError,
                };
                Advertisement.Banner.Load(banner_ad, options);
            }
        }

        void ShowBannerAd()
        {
            AACookiesCutter.SetCookie("AdmobBannerShowHide", "UnityBannerShown");

            var options = new BannerOptions
            {
                clickCallback = OnBannerClicked,
                hideCallback = OnBannerHidden,
                showCallback = OnBannerShown
            };
            Advertisement.Banner.Show(banner_ad, options);
        }

        void OnBannerClicked() {}
        void OnBannerShown() { bannerShowed = true; }
        void OnBannerHidden() { bannerShowed = false; }
        void OnBannerLoaded()
        {
            ShowBannerAd();
        }

        void OnBannerError(string message)
        {
            Debug.Log("AA - UnityAds - Banner Failed");
            }
            
            #region Implementation of IUnityAdsInitializationListener
            public void OnInitializationComplete()
            {
                Debug.Log("AA - UnityAds - Initialized");
            }

            public void OnInitializationFailed(UnityAdsInitializationError error, string message)
            {
                Debug.Log("AA - UnityAds - Initialize Failed : Error : "+error+" , Message : "+message);
            }
            #endregion
            #region Implementation of IUnityAdsLoadListener
            // Implementation of IUnityAdsLoadListener.OnUnityAdsAdLoaded()
            public void OnUnityAdsAdLoaded(string placementId)
            {
                Debug.Log("AA - UnityAds - Loaded : " + placementId);
            }

            // Implementation of IUnityAdsLoadListener.OnUnityAdsFailedToLoad()
            public void OnUnityAdsFailedToLoad(string placementId, UnityAdsLoadError error, string message)
            {
                Debug.Log("AA - UnityAds - Load Failed >>>>> " + placementId + " : " + error + " - " + message);
                if (placementId == rv_ad) OnSuccess?.Invoke(false);
            }
            #endregion
            #region Implementation of IUnityAdsShowListener
            // Implementation of IUnityAdsShowListener.OnUnityAdsShowFailure()
            public void OnUnityAdsShowFailure(string placementId, UnityAdsShowError error, string message)
            {
                Debug.Log("AA - Unity - show failed : " + placementId + " - " + error + " - " + message);

                Hashtable hashTable = new Hashtable();
                hashTable.Add("title", Localization.AALocalizationManager.Translate("errorTitle"));
                hashTable.Add("message", Localization.AALocalizationManager.Translate("errorMessage"));

                AADialogBox.instance.OpenDialogBox(hashTable);


                if (placementId == fs_ad) OnInterstitialClosed?.Invoke();
                else OnSuccess?.Invoke(false);
            }

            // Implementation of IUnityAdsShowListener.OnUnityAdsShowStart()
            public void OnUnityAdsShowStart(string placementId)
            {
                Debug.Log("AA - Unity - start");
            }

            // Implementation of IUnityAdsShowListener.OnUnityAdsShowClick()
            public void OnUnityAdsShowClick(string placementId)
            {
            }

            // Implementation of IUnityAdsShowListener.OnUnityAdsShowComplete()
            public void OnUnityAdsShowComplete(string placementId, UnityAdsShowCompletionState showCompletionState)
            {
                if (placementId == fs_ad)
                {
                    OnInterstitialClosed?.Invoke();
                }
                else if (placementId == rv_ad && showCompletionState == UnityAdsShowCompletionState.COMPLETED)
                {
                    // Grant a reward.
                    OnSuccess?.Invoke(true);
                }
                else
                {
                    OnSuccess?.Invoke(false);
                }
            }
            #endregion
        }
    }
