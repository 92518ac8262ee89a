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
        public void DOStart()
        {
            
        }

        public void SHOW_BANNER()
        {
            
        }
    }
}
