/*
 * Button component that buys the no-ads product through Unity Purchasing. Start builds the product
 * id from the application identifier, and PurchaseNoAds logs that id and requests it.
 */
using TalroDor.Internal.Settings;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    [RequireComponent(typeof(Button))]
    [AddComponentMenu("CyveBex/No Ads Button")]
    public class NoAdsButtonMainView : MonoBehaviour
    {
        private const string TAG = "NoAdsButton";

        private string _noAdsBundleId;

        [SerializeField] private GlobalInt FS_INTERSTITIAL_SHOWN_COUNT;

        public void OnGameStarted(bool isStarted)
        {
        }

        public void CheckABTest()
        {
        }

        /// <summary>
        /// The store's product id of "no ads".
        /// </summary>
        void Start()
        {
            // The suffix is appended directly, so the id is the app identifier followed by
            // ".noads".
            _noAdsBundleId = Application.identifier + ".noads";
        }

        [ContextMenu("PurchaseNoAds")]
        public void PurchaseNoAds()
        {
            Debug.Log(TAG + " - purchase : " + _noAdsBundleId);
            // If this runs before Start, the id is still null.
            UnityPurchasing.Purchase(_noAdsBundleId);
        }
    }
}
