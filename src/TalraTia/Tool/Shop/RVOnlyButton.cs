using TalroDor.Internal;
using TalroDor.Internal.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.Shop
{
    public class RVOnlyButton : MonoBehaviour
    {
        public Button buttonPicker;

        private CoinUiParent currencyManager;

        

        void OnDestroy()
        {
        }

        void ONRewardedVideoLoadComplete(bool obj)
        {
            UpdateInteractivity();
        }

        public void UpdateValue()
        {
            if (currencyManager == null)
            {
                // FindObjectOfType searches the whole scene, so the result is cached. If no
                // CurrencyManager exists, the field stays null and the search repeats on the next
                // call.
                currencyManager = FindObjectOfType<CoinUiParent>();
            }
        }
        
        /// <summary>
        /// The button can be clicked while its element's item can be had and a video is ready.
        /// </summary>
        public void UpdateInteractivity()
        {
            buttonPicker.interactable = GetComponentInParent<PaymentPicker>().CanBeBought && AASauce.IsRewardedVideoAvailable();
        }

        void OnRewardedVideoLoaded(string _adUnit)
        {
            UpdateInteractivity();
        }

        public void ShowRewardedVideo()
        {
            AASauce.ShowRewardedVideo(OnComplete, "shop_rv_only");
        }

        /// <summary>
        /// A video watched to the end gives the element's item; otherwise nothing is given.
        /// </summary>
        void OnComplete(bool _watched)
        {
            if (_watched)
                GetComponentInParent<PaymentPicker>().Pick();
            UpdateInteractivity();
        }
    }
}
