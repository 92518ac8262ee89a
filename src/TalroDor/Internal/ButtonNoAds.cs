using TalroDor.Internal;
using TalroDor;
using TalroDor.Internal.SOEvent;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace TalroDor.Internal
{
    public class ButtonNoAds : GridTopLeftElement
    {
        [SerializeField] private Button button;
        
        [SerializeField] private AAGameEvent onClickedNoAdsButton;

        void Awake()
        {
            // The listener is added in Awake, so the button field must be assigned in the
            // inspector beforehand.
            button.onClick.AddListener(OnClickedNoAdsButton);
        }
        /// <summary>
        /// Connects to the store, which answers the purchases and restores below.
        /// </summary>
        void Start()
        {
            UnityPurchasing.Initialize(OnInitializeSuccess, OnPurchaseComplete);
        }
        public void OnClickedNoAdsButton()
        {
            // The event is raised only when one is assigned; otherwise a click does nothing.
            if (onClickedNoAdsButton) onClickedNoAdsButton.Raise();
        }
        
        /// <summary>
        /// Asks the store for the past purchases; "no ads" comes back through OnPurchaseComplete.
        /// </summary>
        public void OnClickedRestoreNoAdsButton()
        {
            UnityPurchasing.RestorePurchases();
        }

        /// <summary>
        /// The button shows only while "no ads" is not owned.
        /// </summary>
        public void OnInitializeSuccess()
        {
            gameObject.SetActive(!AAPlayerPrefs.NO_ADS);
        }
        /// <summary>
        /// "No ads" is owned and kept: the banner is hidden, interstitials stop, and the button goes.
        /// </summary>
        public void OnPurchaseComplete(string productId)
        {
            Debug.Log("AA - NoAds - purchased : " + productId);
            AAPlayerPrefs.NO_ADS = true;
            Advertisement.Banner.Hide();
            gameObject.SetActive(false);
        }
    }
}
