using TalroDor.Internal;
using TalroDor;
using TalroDor.Internal.SOEvent;
using TMPro;
using UnityEngine;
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
        void Start()
        {
        }
        public void OnClickedNoAdsButton()
        {
            // The event is raised only when one is assigned; otherwise a click does nothing.
            if (onClickedNoAdsButton) onClickedNoAdsButton.Raise();
        }
        
        public void OnClickedRestoreNoAdsButton()
        {
        }

        public void OnInitializeSuccess()
        {
        }
        public void OnPurchaseComplete(string productId)
        {
        }
    }
}
