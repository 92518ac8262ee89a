using TalroDor.Internal.GameEvents;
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

        private CurrencyManager currencyManager;

        

        void OnDestroy()
        {
        }

        void ONRewardedVideoLoadComplete(bool obj)
        {
        }

        public void UpdateValue()
        {
            if (currencyManager == null)
            {
                // FindObjectOfType searches the whole scene, so the result is cached. If no
                // CurrencyManager exists, the field stays null and the search repeats on the next
                // call.
                currencyManager = FindObjectOfType<CurrencyManager>();
            }
        }
        
        public void UpdateInteractivity()
        {
        }

        void OnRewardedVideoLoaded(string _adUnit)
        {
        }

        public void ShowRewardedVideo()
        {
        }

        void OnComplete(bool _onComplete)
        {
        }
    }
}
