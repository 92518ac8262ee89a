/*
 * Sells levels of one upgrade, read from a ScriptableObject, for a currency. Start subscribes to
 * the coins' total event and runs a first refresh. Each refresh rewrites the price and level texts
 * and re-evaluates the tutorial hand. A click at level 1 first offers a rewarded video, once, when
 * one is loaded. Otherwise it buys the next level if the coins cover the cached price and the cap
 * is not reached. OnClickedLogic raises the level stored in PlayerPrefs, charges through
 * PayCurrency and saves, and the charge's callbacks trigger the next refresh.
 */
namespace TalroDor.Internal.UI
{
    using System.Collections.Generic;
    using TalroDor.FillShikaku;
    using TalroDor.Internal.Settings;
    using TalroDor.Internal.SOEvent;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;
    using TalraTia.Tech.Items;
    using HedgehogTeam.EasyTouch;

    public class UpgradeButton : AAMonoBehaviour
    {
        /// <summary>
        /// Every getter below reads through this asset: name, level cap, value step, price factors,
        /// colors and currency.
        /// </summary>
        [SerializeField] private UpgradeButtonSO _upgradeButtonSO;
        /// <summary>
        /// Only AVAILABLE_SOON is tested here; it greys the button and stops UpdateDatas from
        /// writing the texts.
        /// </summary>
        [SerializeField] private protected UpgradeButtonState STATE;
        [SerializeField] private UpgradeButton  upgradableIfUnlocked;
        [SerializeField] protected CurrentLevel _currentLevel;
        [SerializeField] private GameObject     rvText;
        [SerializeField] private protected AAGameEventString onUpgradeCompetence;
        [SerializeField] private ButtonUpgradeTuto buttonUpgradeTuto;
        [SerializeField] private AAGameEvent onShowHandTutoUpgrade;
        [SerializeField] private AAGameEvent onHideHandTutoUpgrade;

        /// <summary>
        /// Cached by UpdatePrice and compared by OnClicked, so a purchase is judged on the price
        /// shown at the last refresh.
        /// </summary>
        protected internal int price;
        [SerializeField] private protected GameObject AVAILABLE_SOON_GO;
        [SerializeField] private protected List<Image> imagesToGreyScaleIfSoon;
        [SerializeField] private protected AAGameEvent OnUpdateCoinEvent;
        [SerializeField] private protected TextMeshProUGUI textPrice, textLevel;
        [SerializeField] private protected string stringLevel;
        [SerializeField] private protected CanvasGroup canvasGroup;
        [SerializeField] private protected Transform button;

        /// <summary>
        /// Lets HideTutoHand raise the hide event only after this button raised the show event.
        /// </summary>
        private bool isShowingHandTuto = false;
        const float defaultScale = .75f; 
        /// <summary>
        /// Static, so one count is shared by every UpgradeButton; OnClickedLogic adds one per call
        /// past the level 0 branch.
        /// </summary>
        static int _upgradeDoneSinceLastRV;

        // ------------------------------ Getters Setters ------------------------------

        [SerializeField] private protected bool AVAILABLE_SOON => STATE == UpgradeButtonState.AVAILABLE_SOON;
        [SerializeField] private protected GlobalString NAME => _upgradeButtonSO.NAME;
        private bool alreadyUpdatedOneTime { get; set; }
        private bool RvAvailable => AASauce.IsRewardedVideoAvailable();

        // ------------------- Static ----------------

        [SerializeField] private protected GlobalAnimationCurved animCurved => _upgradeButtonSO.animCurved;
        
        [SerializeField] private protected GlobalPlayerPrefsInt level => _upgradeButtonSO.level;
        
        private protected int _level{
            // The one store of the level: the key is "Upgrade" plus the name, so buttons that share
            // a name share one level. Until it is saved, the level is the SO level's start (Init).
            get { return PlayerPrefs.GetInt("Upgrade" + NAME.value , level.value); }
            set { 
                PlayerPrefs.SetInt("Upgrade" + NAME.value , value);
            }
        }

        [SerializeField] private protected GlobalFloat VALUE_TO_USE => _upgradeButtonSO.VALUE_TO_USE;
        [SerializeField] private protected GlobalInt price0 =>  _upgradeButtonSO.price0;
        [SerializeField] private protected GlobalInt priceBase => _upgradeButtonSO.priceBase;
        [SerializeField] private protected GlobalFloat priceMult => _upgradeButtonSO.priceMult;
        [SerializeField] private protected GlobalListColor colors => _upgradeButtonSO.colors;
        [SerializeField] private protected GlobalListColor RVColors => _upgradeButtonSO.RVColors;

        protected internal TalraTia.Tech.Items.Currency coin => _upgradeButtonSO.coin;
        /// <summary>
        /// Per instance and not saved, so a reload offers the level-1 video again.
        /// </summary>
        private bool isRewarded = false;

        // ------------------------------ Awake and Start ------------------------------
        public virtual void Awake()
        {
            if(canvasGroup == null)
            {
                canvasGroup = GetComponent<CanvasGroup>();
            }

            // With no currency, the lifted comparisons against null are false. Coin-paid clicks do
            // nothing and the hand never shows; only the video path can level up.
            if(coin == null)
            {
                AALog.LogW(nameof(UpgradeButton), name + " : Price will be 0.");
            }
            // Runs in Awake, so the SO level is initialised before Start's first refresh reads
            // _level.
            level.Init(1);
        }

        public virtual void Start()
        {
            //UPDATE ALL PRICE DURING THE GAME AND WHEN UPGRADE
            coin?.OnCurrencyAdded += CoinOnOnCurrencyAdded;
            coin?.OnCurrencyChanged += CoinOnOnCurrencyChanged;

            // Greyscale is applied before the first refresh, which skips the texts while the
            // button is marked soon.
            AvailableSoonLogic();
            UpdateButtonDatas();
            coin?.OnTotalChanged += OnTotalCoinsUpdated;
        }

        private void ONRvAvailable(bool available)
        {
            UpdateButtonDatas();
        }

        /// <summary>
        /// Passed to coin.Remove by PayCurrency, so each paid upgrade refreshes the button once the
        /// removal succeeds.
        /// </summary>
        private void OnCurrencyRemovedSuccess(Currency _currency)
        {
            UpdateButtonDatas();
        }

        public virtual void AvailableSoonLogic()
        {
            // CHANGE GREYSCALE : 
            if(AVAILABLE_SOON_GO || imagesToGreyScaleIfSoon != null)
            {
                UpdateCanvasGroup();
            }
        }

        // ------------------------------ Events ------------------------------
        private void CoinOnOnCurrencyAdded(Currency _currency)
        {
        }

        private void CoinOnOnCurrencyChanged(Currency _currency)
        {
        }

        /// <summary>
        /// Any change to the coin total re-prices the button and re-evaluates the hand, since
        /// affordability may have changed.
        /// </summary>
        public virtual void OnTotalCoinsUpdated()
        {
            UpdateButtonDatas();
        }
        
        public virtual void UpdateButtonDatas()
        {
            UpdateDatas();
        }

        protected virtual void TryToShowTutorialHand()
        {
            // The hand only shows at level 1 and only when coins strictly exceed the price: with a
            // price of 50, 50 coins show no hand, 51 do.
            if(_level == 1)
            {
                if(GetPrice(_level) < coin?.GetValue())
                {
                    if(onShowHandTutoUpgrade != null)
                    {
                        onShowHandTutoUpgrade.Raise();
                        isShowingHandTuto = true;
                    }
                }       
            }
        }


        protected void HideTutoHand()
        {
            if(_level == 1 && isShowingHandTuto)
            {
                if(onHideHandTutoUpgrade != null)
                {
                    onHideHandTutoUpgrade.Raise();
                    isShowingHandTuto = false;
                }
            }  
        }
        
        // ------------------------------ Logics ------------------------------

        public virtual void UpdateDatas()
        {
            if(!AVAILABLE_SOON)
            {
                UpdateTexts(); 
            }

            // The hand shown at the last refresh is hidden, then shown again while it still applies.
            HideTutoHand();
            TryToShowTutorialHand();
        }        

        /// <summary>
        /// Linear in the level: with a VALUE_TO_USE of 0.05, level 4 gives 0.2.
        /// </summary>
        public virtual float GetValuePourcentForLevel(int level)
        {
            return VALUE_TO_USE.value * level;
        }

        public virtual void UpdateTexts()
        {
            UpdatePrice();
            // The label is stringLevel followed by the level number, e.g. "Lv " and 3 give "Lv 3".
            textLevel.text = stringLevel + _level;
        }
 
        /// <summary>
        /// Hides both texts, shows the soon marker and greys every listed image; UpdateCanvasGroup
        /// undoes each of these steps when the button is no longer soon.
        /// </summary>
        public void DoGrayScale()
        {
            textLevel?.gameObject.SetActive(false);
            textPrice?.gameObject.SetActive(false);
            if(AVAILABLE_SOON_GO != null)
            {
                AVAILABLE_SOON_GO.SetActive(true);
            }
            foreach (var image in imagesToGreyScaleIfSoon)
            {
                image.color = Color.gray;
            }
        }

        public virtual void UpdateCanvasGroup()
        {
            if(AVAILABLE_SOON)
            {
                DoGrayScale();
            }else
            {
                if(AVAILABLE_SOON_GO != null)
                {
                    AVAILABLE_SOON_GO.SetActive(false);
                }
                foreach (var image in imagesToGreyScaleIfSoon)
                {
                    image.color = Color.white;
                }
                textLevel?.gameObject.SetActive(true);
                textPrice?.gameObject.SetActive(true);
            }
        }

        public virtual void UpdatePrice()
        {
            // Cached here for OnClicked's check, so it reflects the level at the last refresh.
            price = GetPrice(_level);
            textPrice.text = price.ToString();
        }

        protected virtual int GetPrice(int _level)
        {
            // Geometric in the level and rounded up: price0 10, priceBase 2, priceMult 1.5 at
            // level 3 give 10 × 4 × 2.25 = 90. At level 1 both powers are 1, so the price is
            // price0.
            return Mathf.CeilToInt(price0*(Mathf.Pow(priceBase, (_level-1))*Mathf.Pow(priceMult, (_level-1))));
        }

        public virtual void OnClicked()
        {
            // The return skips the coin check: while a video is loaded and not yet rewarded, a
            // level-1 click only plays the video.
            if(RvAvailable && _level == 1 & isRewarded == false ) // PLAY RV 
            {
                AASauce.ShowRewardedVideo(ShowRewardedVideoCallback, "upgrade_first");
                return;
            }

            // level.Max is the cap; at or above it, OnClicked does nothing, though OnClickedLogic
            // itself can still be reached from the video callback.
            if (coin?.GetValue() >= price && _level < level.Max)
            {
                OnClickedLogic();
            }
        }
        protected virtual void PayCurrency(int price)
        {
            // The button refreshes through this removal callback and the coins' total event; with
            // no currency nothing is paid and it refreshes at once.
            if (coin != null) coin.Remove(price, OnCurrencyRemovedSuccess);
            else UpdateButtonDatas();
        }

        /// <summary>
        /// A failed or skipped video leaves isRewarded false, so the next level-1 click offers the
        /// video again.
        /// </summary>
        public virtual void ShowRewardedVideoCallback(bool success)
        {
            if(success)
            {
                isRewarded = true;
                // Runs with isRewarded already true, so the step from level 1 to 2 is charged 0.
                OnClickedLogic();
            }          
        }

        public virtual void OnClickedLogic()
        {
            // Level 0 is a start rather than a purchase: it charges nothing, skips the shared
            // count and starts the game through GameManager.
            if(_level == 0)
            {
                if(buttonUpgradeTuto != null)
                {
                    buttonUpgradeTuto.SetActiveOnlyMyUpgradeButtonUpgradeHandTuto(false, name);
                }
                // Writes through the _level setter to PlayerPrefs; the Save on the next lines
                // flushes it to disk.
                _level++;
                PlayerPrefs.Save();// sauvegarde
                OnUpdateCoinEvent.Raise();
                GameManager.Instance.OnClickedButtonStart();
                if (EasyTouch.instance != null)
                    EasyTouch.instance.enableDoubleTap = true;
                // The rewarded-video label is hidden once the first level is taken.
                if(rvText)
                    rvText.SetActive(false);

                return;
            }
            // Counted before the cap check, so clicks that reach the maximum still add one.
            _upgradeDoneSinceLastRV++;
            // Below the cap from the SO level, increment and charge. Otherwise pop the name in the
            // big text and charge nothing.
            if(level.Max > _level)
            {
                // Called before the increment because HideTutoHand only acts while the level is
                // still 1.
                HideTutoHand();
                _level++;
                // Charged after the increment, at the price of the level left computed now (the
                // cached price dates from the last refresh). The level a video paid for costs no
                // coins.
                PayCurrency(isRewarded && _level == 2 ? 0 : GetPrice(_level - 1));
                // Null-conditional, so a button with no CurrentLevel still upgrades.
                _currentLevel?.OnLevelIndexUpdated.Invoke();
            }else
            {
                // At the cap the name is announced in the big text and the level is left
                // unchanged.
                UITextBigEvent.instance.Show(NAME.value, Color.white);
            }
            PlayerPrefs.Save();// sauvegarde
        }

        public void OnAnimUpgradeCompleted()
        {
            UpdateButtonDatas();
        }
        public void OnUpdateCoinsEvent()
        {
            UpdateDatas();
        }

        /// <summary>
        /// In the editor it returns at once; otherwise it also does nothing here, but overrides
        /// still run after base.
        /// </summary>
        public virtual void OnEnable()
        {
            if(Application.isEditor) // EDITOR SAVE ----------
            {
                return;
            }
        }

        /// <summary>
        /// The coins outlive the scene: a button taken down stops listening to them.
        /// </summary>
        void OnDestroy()
        {
            // Each handler removed here mirrors a subscription made in Start.
            coin?.OnCurrencyAdded -= CoinOnOnCurrencyAdded;
            coin?.OnCurrencyChanged -= CoinOnOnCurrencyChanged;
            coin?.OnTotalChanged -= OnTotalCoinsUpdated;
        }
    }
}
