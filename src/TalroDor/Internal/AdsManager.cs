using UnityEngine;
using TalroDor.Internal.Settings;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;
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
        /// The Unity Ads placements of the rewarded video and of the interstitial.
        /// </summary>
        const string rewardedPlacement = "rewardedVideo";
        const string interstitialPlacement = "video";

        public MediationManager mediationManager = new MediationManager();

        #region Max Events

        void InitEvents()
        {
            
        }

        #endregion
        
        #region  Monobehaviour
        
        void Awake()
        {
            Advertisement.Initialize(settings.unityAds_androidGameId, DEBUG);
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
        public void DOStart()
        {
            
        }

        public void SHOW_BANNER()
        {
            
        }

        public bool IsRewardedLoaded()
        {
            return Advertisement.IsReady(rewardedPlacement);
        }

        /// <summary>
        /// Asks the SDK for a rewarded video when none is ready.
        /// </summary>
        public void CanLoadRewarded()
        {
            if (!IsRewardedLoaded())
                Advertisement.Load(rewardedPlacement);
        }

        public void CanLoadInterstitiel()
        {
            if (!Advertisement.IsReady(interstitialPlacement))
                Advertisement.Load(interstitialPlacement);
        }

        /// <summary>
        /// onDone gets true when the video was watched to the end.
        /// </summary>
        public void ShowRewarded(System.Action<bool> onDone)
        {
            Advertisement.Show(rewardedPlacement, new ShowOptions { resultCallback = result => onDone(result == ShowResult.Finished) });
        }

        /// <summary>
        /// onClosed runs when the interstitial is closed.
        /// </summary>
        public void ShowInterstitial(System.Action onClosed)
        {
            Advertisement.Show(interstitialPlacement, new ShowOptions { resultCallback = result => onClosed() });
        }
    }
}
