using UnityEngine;
using TalroDor.Internal.Settings;
using UnityEngine.UI;
using UnityEngine.Events;
using MaxSdkBase = global::TalroDor.MaxSdkBase;

namespace TalroDor.Internal
{
    public class AdsManager : MonoBehaviour
    {
        public bool adManagerIsInit = false;
        public AASauce aaSauce;
        
        [SerializeField] AASauceSettings settings => AASauceSettings.instance;
        bool eventsAreInit = false;
        float deltaTime;
        bool applicationIsQuitting = false;

        public bool DEBUG = false;

        /// <summary>
        /// The network that serves the ads: Unity Ads, through AAUnityAds.
        /// </summary>
        AAUnityAds unityAds => AAUnityAds.instance;

        public MediationManager mediationManager = new MediationManager();

        #region Max Events

        void InitEvents()
        {
            
        }

        #endregion
        
        #region  Monobehaviour
        
        void Awake()
        {
            
        }

        void Start()
        {
            // DOStart waits in a coroutine on this component until the ad manager reports it is
            // initialised.
            StartCoroutine(MaxSdkBase.WaitForADManagerToBeInitialized(() => DOStart()));
        }

        public void OnDestroy()
        {
            // Unity also calls OnDestroy when the application quits, which is why this flag is set
            // here.
            applicationIsQuitting = true;
        }
        
        #endregion
        /// <summary>
        /// The ads SDK is ready: the first ads are loaded and the banner is shown.
        /// </summary>
        public void DOStart()
        {
            adManagerIsInit = true;
            CanLoadRewarded();
            CanLoadInterstitiel();
            SHOW_BANNER();
        }

        /// <summary>
        /// Not once "no ads" is bought.
        /// </summary>
        public void SHOW_BANNER()
        {
            if (!AAPlayerPrefs.NO_ADS)
                unityAds.LoadBanner();
        }

        public bool IsRewardedLoaded()
        {
            return unityAds.IsReadyRV();
        }

        /// <summary>
        /// Asks the SDK for a rewarded video when none is ready.
        /// </summary>
        public void CanLoadRewarded()
        {
            if (!IsRewardedLoaded())
                unityAds.LoadRV();
        }

        public void CanLoadInterstitiel()
        {
            if (!unityAds.ISReadyFS())
                unityAds.LoadInterstitial();
        }

        /// <summary>
        /// onDone gets true when the video was watched to the end.
        /// </summary>
        public void ShowRewarded(System.Action<bool> onDone)
        {
            unityAds.ShowRV(onDone);
        }

        /// <summary>
        /// onClosed runs when the interstitial is closed.
        /// </summary>
        public void ShowInterstitial(System.Action onClosed)
        {
            unityAds.ShowInterstitial(onClosed);
        }
    }
}
