/*
 * Shows a banner over the game-over panel that pops in with a scale tween when a level is lost. If
 * isBonusBandeauAtStart is set, the banner starts with the bonus text from the menu settings.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using TalroDor.Internal.Settings.UI;



namespace TalroDor.Internal
{
    public class UIBandeauSuccessGameOver : MonoBehaviour
    {
        public Image imagePanel;
        public Image imagePanelBorder;
        public TextMeshProUGUI text;

        public RectTransform reflectImagesParent;
        public bool isBonusBandeauAtStart = false;

        private string bandeauBonustext { get { return MenuManagerSettings.instance.bandeauBonusText; } }
        private void OnEnable()
        {
            
        }

        private void OnDisable()
        {
            
        }

        private void Start()
        {
            // Without the flag, the label keeps whatever text it has until SetText is called.
            if (isBonusBandeauAtStart)
                SetText(bandeauBonustext);
        }

        public void SetText(string s)
        {
            text.text = s;
        }

        /// <summary>
        /// The banner pops in over the game-over panel.
        /// </summary>
        public void OnLose()
        {
            gameObject.SetActive(true);
            // Scale is reset to zero first, so the 0.3 s OutBack tween grows from nothing and
            // overshoots slightly before settling at 1, even if the banner was already at full
            // size.
            transform.localScale = Vector3.zero;
            transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
        }
    }

}
