using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings.UI;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// End-of-level reward panel. Claim, rewarded-ad x5 and no-thanks each call Hide, which
    /// cancels any animation callbacks still pending.
    /// </summary>
    public class UICollectRewardContainer : UIPanelContainer
    {
        private RewardManagerSettings settings => RewardManagerSettings.instance;

        /// <summary>
        /// The panel's content, which the success panel shows and hides.
        /// </summary>
        public GameObject container;

        public AAGameEvent OnClickedNextLevelEvent;
        public TextMeshProUGUI textTapToContinue;
        public List<GameObject> toDisableIfNoCoins;

        [SerializeField] private GlobalFloat      noThanksFadeDuration;
        [SerializeField] private GlobalFloat      noThanksFadeDelay;

        [SerializeField] private AAGameEventInt   onClickedClaimCoin;
        [SerializeField] private AAGameEvent      onClickedNextLevelButton;
        [SerializeField] AAGameEvent              onCollectCoin;

        public Image rewardIcon;
        public Image imageRadialRayon;
        public CanvasGroup noThanksBtn;
        public TextMeshProUGUI noThanksBtnText;

        public UIButtonClaim claimBtn;
        public UIButtonClaim claimRvBtn;
        public UIButtonNextLevel buttonNextLevel;
        public GameObject buttonNextgreen;
        public GameObject pannelNew;

        public UIClaimWheel claimRvXXBtn;

        public TextMeshProUGUI textCountCoins;
        public RectTransform targetUICoin;

        private int claimNumber;
        private List<Tween> tweenDelayedCalList = new List<Tween>();

        /// <summary>
        /// Set by the first Hide of a level end; WhenSucees clears it for the next one.
        /// </summary>
        private bool hide;
        private bool isNewMode;

        /// <summary>
        /// Constant false, so Show always writes the level's reward into the coin label, never the
        /// balance.
        /// </summary>
        public bool useClaimWheelButton => false;

        /// <summary>
        /// The claim wheel shows in place of the claim and no-thanks buttons.
        /// </summary>
        public void OnClickedClaimXX()
        {
            claimRvXXBtn.gameObject.SetActive(true);
        }
        public void OnClickedClaimX5()
        {
            AASauce.ShowRewardedVideo(OnRvSuccess);
        }

        private void OnRvSuccess(bool isSuccess)
        {
            // In the editor the result is forced to success, so the x5 payout runs without a
            // real ad result.
            if (TalroDorSettings.instance.debug.isInUnityEditor)
                isSuccess = true;

            if (isSuccess)
            {
                OnRvSuccessAnim();
            }
        }

        public void OnClickedClaim()
        {
            Hide();
            RewardManager.ForceCoinsEarned(settings.coinsReward);
            RewardManager.SpawnUICoins((RectTransform) claimBtn.transform, targetUICoin, targetUICoin, null);
        }
        public void OnClickedNoThanks()
        {
            Hide();
        }

        private void OnRvSuccessAnim()
        {
            Hide();
            // Credits five times the reward, for example 50 becomes 250.
            RewardManager.ForceCoinsEarned(settings.coinsReward * 5);
            RewardManager.SpawnUICoins((RectTransform) claimRvBtn.transform, targetUICoin, targetUICoin, null);
        }

        private IEnumerator COAnimtext()
        {
            yield return new WaitForSeconds(noThanksFadeDelay.value);
            // Taps are enabled before the fade starts, so the button works while it is still
            // faint.
            noThanksBtn.blocksRaycasts = true;
            noThanksBtn.DOFade(1f, noThanksFadeDuration.value);
            yield return null;
        }

        private void OnDisable()
        {
            
        }

        private void DOAnimCoinsUI()
        {
            // The label shows the reward that Claim pays.
            textCountCoins.text = System.Convert.ToString(settings.coinsReward);
        }

        private void LoadNextLevel()
        {
            OnClickedNextLevelEvent.Raise();
        }

        private void DisableAllButtons()
        {
            DisableButton(noThanksBtn);
            DisableButton(claimBtn.GetComponent<CanvasGroup>());
            DisableButton(claimRvBtn.GetComponent<CanvasGroup>());
            DisableButton(buttonNextLevel.GetComponent<CanvasGroup>());
        }

        /// <summary>
        /// The low alpha marks the button as inactive, and blocking raycasts stops taps.
        /// </summary>
        private void DisableButton(CanvasGroup c)
        {
            c.alpha = 0.25f;
            c.blocksRaycasts = false;
        }
        public override void Show()
        {
            base.Show();

            DOButtonsVisibility();

            if (settings.useButtonNextGreen)
                buttonNextgreen.SetActive(true);

            // In new mode the icon starts at zero scale. It scales in from 0.45 to 0.9 s, the rays
            // fade in at 0.65 s over the icon's position, and the coin label updates at 0.85 s.
            isNewMode = settings.isNewMode;

            if (settings.isNewMode)
            {
                pannelNew.SetActive(true);
            }

            if (useClaimWheelButton)
            {
                textCountCoins.text = settings.currency.GetValue().ToString();
            }
            else
            {
                textCountCoins.text = settings.coinsReward.ToString();
            }

            if (settings.isNewMode)
            {
                rewardIcon.transform.localScale = Vector3.zero;
                imageRadialRayon.transform.position = rewardIcon.transform.position;
                // Each delayed call is stored so that Hide can kill it if the panel closes early.
                tweenDelayedCalList.Add(DOVirtual.DelayedCall(0.45f, () => rewardIcon.transform.DOScale(Vector3.one, 0.45f)));
                tweenDelayedCalList.Add(DOVirtual.DelayedCall(0.65f, () => imageRadialRayon.DOFade(1, 0.25f)));
                tweenDelayedCalList.Add(DOVirtual.DelayedCall(0.85f, () => DOAnimCoinsUI()));

                textTapToContinue.DOFade(1, .5f);
            }
            else
            {
                tweenDelayedCalList.Add(DOVirtual.DelayedCall(0.45f, () => DOAnimCoinsUI()));
            }
        }

        private void DOButtonsVisibility()
        {
            claimBtn.InitAnim();

            // The rewarded-ad button is activated only when an ad is available. Otherwise it keeps
            // its current active state.
            if (AASauce.IsRewardedVideoAvailable())
            {
                claimRvBtn.gameObject.SetActive(true);
                claimRvBtn.InitAnim();
            }

            if (settings.hasCollectRewardButton)
            {
                buttonNextLevel.gameObject.SetActive(settings.hasCollectRewardButton);
                buttonNextLevel.InitAnim();
            }

            // Nearly invisible and untappable until COAnimtext fades it in after the configured
            // delay.
            noThanksBtn.alpha = 0.01f;
            noThanksBtn.blocksRaycasts = false;
            StartCoroutine(COAnimtext());

            if (settings.useMissionRewardProgressionAmount)
            {
                // These objects show only when the progression amount is above zero. Hide resets
                // the amount to 0.
                toDisableIfNoCoins.ForEach(go => go.SetActive(settings.missionRewardProgressionAmount.value > 0));
            }
        }

        public override void Hide()
        {
            // Repeated calls return early, so the payout paths cannot run the teardown twice.
            if (hide)
                return;
            hide = true;

            base.Hide();

            for (int i = 0; i < tweenDelayedCalList.Count; i++)
            {
                var tween = tweenDelayedCalList[i];

                if (tween != null)
                    tween.Kill();
            }

            // A global DOTween setting that affects every tween created afterwards, not just this
            // panel's tweens.
            DOTween.defaultAutoKill = true;

            if (settings.useMissionRewardProgressionAmount)
            {
                settings.missionRewardProgressionAmount.value = 0;
            }
        }

        /// <summary>
        /// Called by the success panel before it shows this container for a new level end, so
        /// that Hide runs again.
        /// </summary>
        public void WhenSucees()
        {
            hide = false;
        }
    }
}
