/*
 * Drives the in-game HUD and the level-end panels. UIPanelInGame waits for OnGameManagerStarted,
 * then starts the game in one of two ways: through an animated start button, or through a one-shot
 * EasyTouch handler that fires the button's click on the first touch. The progression calls all
 * switch on MenuManagerSettings.progressionBarType and forward to exactly one of three bar
 * components. UIPanelLevelEndInterface turns a level result into OnSuccess or OnGameOver, and
 * UIPanelGameOver overrides the setup and game-over steps for the losing screen. All of these
 * classes read shared state from singletons such as PanelManager, CurrentLevel, GlobalBool keys
 * and the settings objects.
 */
using System;
using System.Collections.Generic;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.UI;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.Settings;
using TalroDor.FillShikaku;

namespace TalroDor.Internal.UI
{
    public class UIPanelInGame : UIPanelInterface
    {
        public static UIPanelInGame instance;
        [SerializeField]
        internal AAGameEvent onClickedStartButton;
        [SerializeField]
        private CurrentLevel currentLevel;
        bool freshLaunch;
        [SerializeField]
        private UIProgression currentUiProgression;
        /// <summary>
        /// Reads the singleton on every access, so a change to the bar type affects the next
        /// progression call.
        /// </summary>
        MenuManagerSettings settings {
            get {
                return MenuManagerSettings.instance;
            }
        }

        /// <summary>
        /// Looks the container up on the inGame panel held by PanelManager, not on this instance,
        /// and calls GetComponent on each access. The cast throws InvalidCastException if that
        /// reference is a different panel type.
        /// </summary>
        public UITutoContainer tutoContainer
        {
            get { return ((UIPanelInGame)PanelManager.instance.uiSettings.inGame).tutoContainerHolder.GetComponent<UITutoContainer>(); }
        }

        [SerializeField]
        GlobalBool useLogo;

        [SerializeField]
        GlobalBool displayTextLevel;

        [SerializeField]
        GlobalBool displayTextScore;

        [SerializeField]
        UILogo logo;

        [SerializeField]
        UIGridManager uiGridManager;

        [SerializeField]
        FillImage fillImage;

        [SerializeField]
        FillImageRace fillImageRace;

        [SerializeField]
        FillImageWithIcon FillImageIcon;

        /// <summary>
        /// StarsHandler.instance must already exist when this panel wakes, or this line throws.
        /// </summary>
        void Awake()
        {
            StarsHandler.instance.Reset();
        }

        /// <summary>
        /// Reads the same setting that the progression switches below use.
        /// </summary>
        [SerializeField]
        PROGRESSION_BAR_TYPE PROGRESSION_BAR_TYPE
        {
            get { return settings.progressionBarType; }
        }

        
        /// <summary>
        /// Guards FirstSetup so the level-index listener is registered only once, even though
        /// OnGameManagerStarted runs for every level.
        /// </summary>
        bool firstSetupDone;
        [SerializeField]
        public StarsUI starsUI;
        /// <summary>
        /// Filled once in Start and read by the touch handler for its raycasts.
        /// </summary>
        private GraphicRaycaster[] graphicRaycasters;
        private PointerEventData _PointerEventData;
        private EventSystem _EventSystem;

        void Start()
        {
            // Collects the raycasters present at Start only; raycasters created later are never
            // tested. The null check in the loop skips any that were destroyed since.
            graphicRaycasters = FindObjectsOfType<GraphicRaycaster>();
            _EventSystem = EventSystem.current;
        }

        public void AwakeSetup()
        {

        }

        public void OnScoreUpdated()
        {
        }

        /// <summary>
        /// The button appears at 1.5x scale. After a 4 second delay it eases back to 1x over 1
        /// second.
        /// </summary>
        public void DOOnStart()
        {
            startButton.gameObject.SetActive(true);
            startButton.transform.localScale = Vector3.one * 1.5f;
            startButton.transform.DOScale(1, 1).SetEase(Ease.InBack).SetDelay(4);
        }

        void FirstSetup()
        {
            // Both game-over panels start hidden, before any level has ended.
            PanelManager.instance.uiSettings.gameOverWithoutVideo.panelParent.SetActive(false);

            PanelManager.instance.uiSettings.gameOverWithVideo.panelParent.SetActive(false);
            // Keeps the progression labels in step with the level index. The null check lets the
            // panel run with no UIProgression assigned.
            CurrentLevel.instance.OnLevelIndexUpdated.Register(delegate
            {
                if (currentUiProgression != null)
                    currentUiProgression.SetValueText(CurrentLevel.instance.GetCurrentLevelString(),
                        CurrentLevel.instance.GetNextLevelString());
            });
        }

        /// <summary>
        /// Restores both game-over panels to full scale; UIPanelGameOver.Setup drops its own scale
        /// to zero first.
        /// </summary>
        public void Setup()
        {
            PanelManager.instance.uiSettings.gameOverWithVideo.transform.localScale = Vector3.one;
            PanelManager.instance.uiSettings.gameOverWithoutVideo.transform.localScale = Vector3.one;
           
        }
        [SerializeField]
        private GlobalBool useButtonToStart;

        public Button startButton;

        public GameObject tutoContainerHolder;

        public bool _alreadyShown = false;

        public UIBandeauSuccessGameOver uiBandeauStartBonusLevel;
        public StarsPanel starsPanel;

        /// <summary>
        /// While true, the touch handler ignores touches. The handler sets this flag itself on the
        /// first touch, so it stays blocked until something passes false here.
        /// </summary>
        public void BlockTouchScreen(bool value)
        {
            this.blockTouchScreen = value;
        }

        /// <summary>
        /// A touch on the empty screen starts the game, as the start button does.
        /// </summary>
        void On_TouchStart()
        {
            // Unsubscribes before starting, so the static EasyTouch event cannot start the game
            // twice from this path.
            EasyTouch.On_TouchStart -= LeanTouchOnOnFingerUpdate;
            ForceStart();
        }

        public void ForceStart()
        {
            // Fires the button's listeners whether or not the button is active. The touch path and
            // the button path therefore run the same start logic.
            startButton.onClick.Invoke();
        }

        private bool blockTouchScreen;

        /// <summary>
        /// Only the first unblocked touch is examined, because the flag is set before any check. A
        /// touch that lands on a UI object is dropped, and the flag stays set.
        /// </summary>
        void LeanTouchOnOnFingerUpdate(Gesture gesture)
        {
            if (blockTouchScreen == false)
            {
                blockTouchScreen = true;
                if (!EventSystem.current.IsPointerOverGameObject())
                {
                    _PointerEventData = new PointerEventData(_EventSystem);

                    _PointerEventData.position = gesture.startPosition;

                    // The list is shared by every raycaster and accumulates hits. A later
                    // raycaster therefore sees the earlier hits in the count as well.
                    List<RaycastResult> results = new List<RaycastResult>();
                    foreach (GraphicRaycaster g in graphicRaycasters)
                    {
                        if (g != null)
                        {
                            g.Raycast(_PointerEventData, results);
                            // A count of zero or one means at most one graphic lies under the
                            // start point. For example, with no UI hit the count is 0, so the
                            // current position is raycast and the game starts.
                            if (results.Count <= 1)
                            {
                                _PointerEventData.position = gesture.position;
                                g.Raycast(_PointerEventData, results);
                                On_TouchStart();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only true has an effect. The touch subscription is dropped and the button hidden; false
        /// leaves both as they are.
        /// </summary>
        public void OnGameHasStarted(bool isStarted)
        {
            if (isStarted)
            {
                EasyTouch.On_TouchStart -= LeanTouchOnOnFingerUpdate;
                startButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// This auto-property is separate from the _alreadyShown field. The bonus animation below
        /// writes only the field.
        /// </summary>
        public bool alreadyShown { get; set; }

        /// <summary>
        /// The level is ready: the start button shows, or a touch anywhere starts, as the settings say.
        /// </summary>
        public void OnGameManagerStarted()
        {
            // FirstSetup must run before the start choice, so the level listener exists before
            // play.
            if (!firstSetupDone)
            {
                FirstSetup();
                firstSetupDone = true;
            }
            // Each call that takes the else branch adds one more subscription, and each -= removes
            // one. Calls that are not followed by a start therefore stack handlers.
            if (useButtonToStart.value)
                DOOnStart();
            else
                EasyTouch.On_TouchStart += LeanTouchOnOnFingerUpdate;
        }

        /// <summary>
        /// Removes the handler from the static event so that event does not call into a destroyed
        /// panel.
        /// </summary>
        void OnDestroy()
        {
            EasyTouch.On_TouchStart -= LeanTouchOnOnFingerUpdate;
        }

        /// <summary>
        /// Shows only when TUTO is set and FILL_UI_TUTO is not. Setting FILL_UI_TUTO first makes it
        /// a one-time show. The true argument lets GetComponentInChildren find an Animator on an
        /// inactive child of the first fillUI entry.
        /// </summary>
        public void ShowTuto()
        {
            if (GlobalBool.GetBoolValueForKey(GlobalBool.TUTO) && GlobalBool.GetBoolValueForKey(GlobalBool.FILL_UI_TUTO) == false)
            {
                GlobalBool.SetBoolValueForKey(GlobalBool.FILL_UI_TUTO, true);
                ((UIPanelInGame)(PanelManager.instance.uiSettings.inGame)).logo.fillUI[0].GetComponentInChildren<Animator>(true).gameObject.SetActive(true);
                tutoContainer.Show();
            }
        }

        #region ProgressionBar

        /// <summary>
        /// Every method in this region follows the same switch: it forwards to the component for
        /// the current bar type. Any other enum value throws ArgumentOutOfRangeException.
        /// </summary>
        public void Init(int currentLevel, int steps = 0)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.Init(currentLevel, steps);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.Init(currentLevel, steps);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.Init(currentLevel, steps);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void ResetUIProgression()
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.ResetUIProgression();
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.ResetUIProgression();
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.ResetUIProgression();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A call with no arguments binds to this overload, not to Increment(bool). C# prefers the
        /// candidate that needs no default parameters.
        /// </summary>
        public void Increment()
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.Increment();
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.Increment();
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.Increment();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Reached only when a bool is passed explicitly, because of the parameterless overload
        /// above.
        /// </summary>
        public void Increment(bool isPerfect = false)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.Increment(isPerfect);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.Increment(isPerfect);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.Increment(isPerfect);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// An int argument converts implicitly to float and not to bool, so Increment(5) lands
        /// here.
        /// </summary>
        public void Increment(float pourcentToAdd)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.Increment(pourcentToAdd);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.Increment(pourcentToAdd);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.Increment(pourcentToAdd);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void ForceProgression(float currentProgression)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.ForceProgression(currentProgression);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.ForceProgression(currentProgression);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.ForceProgression(currentProgression);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// An int argument picks this overload over the float one, so each component receives the
        /// integer form.
        /// </summary>
        public void ForceProgression(int currentProgression)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.ForceProgression(currentProgression);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.ForceProgression(currentProgression);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.ForceProgression(currentProgression);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void DecrementProgression(int amount)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.DecrementProgression(amount);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.DecrementProgression(amount);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.DecrementProgression(amount);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A float literal such as 0.5f picks this overload; an int picks the one above.
        /// </summary>
        public void DecrementProgression(float amount)
        {
            switch (settings.progressionBarType)
            {
                case PROGRESSION_BAR_TYPE.FillBar:
                    fillImage.DecrementProgression(amount);
                    break;
                case PROGRESSION_BAR_TYPE.Race:
                    fillImageRace.DecrementProgression(amount);
                    break;
                case PROGRESSION_BAR_TYPE.SecondType:
                    FillImageIcon.DecrementProgression(amount);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        public void SetBandeauBonusText(string text)
        {
            uiBandeauStartBonusLevel.SetText(text);
        }

        /// <summary>
        /// When the bandeau is not wanted, the flag is set at once and nothing animates.
        /// </summary>
        public void DOUIBonusLevelAnimATSTART(bool _showBonusBandeau)
        {
            if (_showBonusBandeau == false)
            {
                _alreadyShown = true;
                return;
            }

            var panelParent = starsPanel.transform;
            var scale = 0.6f;

            // Timeline: at 0.12s the scale rises to 1.2 over 0.5s, then returns to 0.6 by about
            // 1.12s. The game then pauses with a delay. The flag is set 0.5s later and the panel
            // hides 0.15s after that.
            DOVirtual.DelayedCall(0.12f, () =>
            {
                // Completes any running tweens on the panel, so a repeated call starts from their
                // end values and not from a midway scale.
                panelParent.transform.DOKill(true);
                panelParent.DOScale(scale * 2, 0.5f).SetEase(Ease.InSine).OnComplete(() =>
                {
                    panelParent.DOScale(scale, 0.5f).SetEase(Ease.OutSine).OnComplete(
                        () =>
                        {
                            GameManager.Instance.OnPauseWithDelay();
                            DOVirtual.DelayedCall(0.5f, () =>
                            {
                                _alreadyShown = true;
                                DOVirtual.DelayedCall(0.15f, () => { starsPanel.Hide(); });
                            });
                        });
                });
                // Starts at about 0.77s. Seven 0.1s yoyo loops take 0.7s, and an odd count ends on
                // the 5 degree tilt. The final DORotate brings the panel back to zero.
                DOVirtual.DelayedCall(0.65f, () => { panelParent.DORotate(new Vector3(0, 0, 5), 0.1f).SetEase(Ease.InBack)
                    .SetLoops(7, LoopType.Yoyo).OnComplete(() => { panelParent.DORotate(Vector3.zero, 0.1f); }); });
            });
        }
    }
    
    /// <summary>
    /// Game-over panel. Awake publishes the static instance, and OnGameOver prepares the screen
    /// when the level is lost.
    /// </summary>
    public class UIPanelGameOver : UIPanelLevelEndInterface
    {
        [SerializeField]
        private protected GameObject retryButtonparent;
        [SerializeField]
        private protected Button retryButton;
        [SerializeField]
        private protected GameObject retryButtonContainer;

        public AAGameEvent onClickedButtonRetry;

        public static UIPanelGameOver instance;
        /// <summary>
        /// These settings properties read PanelGameOverSettings.instance on every access, so they
        /// always reflect its current values.
        /// </summary>
        private bool canSkipLevelWithRvAtGameOverWithRV => panelGameOverSettings.canSkipLevelWithRvAtGameOverWithRV.value;

        private bool canSkipLevelWithRvAtGameOverWithoutRV => panelGameOverSettings
            .canSkipLevelWithRvAtGameOverWithoutRV.value;

        public bool useReviveInsteadOfSkip = false;

        private bool autoReloadWithoutButtonAtGameOver => panelGameOverSettings.autoReloadWithoutButtonAtGameOver.value;
        private PanelGameOverSettings panelGameOverSettings => PanelGameOverSettings.instance;

        public AAGameEvent onClickRetryEvent;

        public UIButtonNextLevel uiButtonNextLevel;
        public ReviveButtonAtGameOver reviveButtonAtGameOver;

        [SerializeField] private GameObject buttonSkipLevelWithRV;
        [SerializeField] private GameObject buttonSkipLevelWithoutRV;

        public override void Awake()
        {
            instance = this;
        }
        
        public GameObject containerRetryButton;

        public ContinueScreen continueScreen;
        public UITutoContainerGameOver tutoGameOver;

        public void ShowPopupContinue(UnityAction<bool> onRewardedVideoSuccess)
        {
            continueScreen.ShowPopupContinue(onRewardedVideoSuccess);
        }

        /// <summary>
        /// Overrides without calling base, so the Facebook check in UIPanelLevelEndInterface.Setup
        /// never runs for this panel.
        /// </summary>
        public override void Setup()
        {
            transform.localScale = Vector3.zero;
           
            if (useReviveInsteadOfSkip)
            {
                // The skip buttons are hidden after the same 0.01s delay that restores the panel's
                // scale.
                DOVirtual.DelayedCall(0.01f, () =>
                {
                    buttonSkipLevelWithRV.SetActive(false);
                    buttonSkipLevelWithoutRV.SetActive(false);
                });
            }

            DOVirtual.DelayedCall(0.01f, () => transform.localScale = Vector3.one);
        }
        
        public override void DoAnimPanel()
        {
            
        }
        
        public override void OnGameOver () 
        {
            // Hides the game-over tutorial only if it is showing, before the panel becomes
            // visible.
            if (tutoGameOver.gameObject.activeSelf)
            {
                tutoGameOver.Hide();
            }
            buttonNextLevel.gameObject.SetActive(true);
            transform.localScale = Vector3.one;

            // With the tourney countdown shown, the bandeau's OnLose is skipped, but the button
            // and scale above are already set.
            if (TourneyEventManager.instance.displayTourneyCountDown)
            {
                return;
            }
            uiBandeau.OnLose();
        }
        
        public void GameOverWhy(string s)
        {
            
        }
    }

    /// <summary>
    /// Base for level-end panels. It holds the next-level button, the bandeau and the parent
    /// object, and routes a level result to the success or game-over hook.
    /// </summary>
    public class UIPanelLevelEndInterface : UIPanelInterface
    {

        public UIButtonNextLevel buttonNextLevel;

        public UIBandeauSuccessGameOver uiBandeau;

        public GameObject panelParent;

        public virtual void Awake()
        {
        }

        public virtual void Start()
        {
        }

        /// <summary>
        /// Every path here leaves the panel at zero scale; another step, such as an OnGameOver
        /// override, must make it visible.
        /// </summary>
        public virtual void Setup()
        {
            transform.localScale = Vector3.zero;

            // With publishing rewards on and the choice layout enabled, Setup returns before
            // scheduling the delayed steps.
            if (FacebookManager.hasInstance)
            {
                if (FacebookManager.instance.rewardForPublishing.value &&
                    FacebookManager.instance.LayoutForChoice.enabled)
                    return;
            }

            // A zero-length DOVirtual.Float with SetDelay acts as a timer. Zero scale is set again
            // after 0.1s, and the inner 0.25s step does nothing.
            DOVirtual.Float(0, 1, 0, delegate { }).SetDelay(0.1f).OnComplete(delegate
            {
                transform.localScale = Vector3.zero;
                DOVirtual.Float(0, 1, 0, delegate { }).SetDelay(0.25f).OnComplete(delegate
                {
                });
            });
        }

        /// <summary>
        /// The success flag picks OnSuccess or OnGameOver; the level and score are not used here.
        /// </summary>
        public void OnLevelCompleted(int level, bool success, int score)
        {
            if (success)
                OnSuccess();
            else
                OnGameOver();
        }

        /// <summary>
        /// Empty by default. Subclasses override this hook and OnGameOver to react to a result;
        /// UIPanelGameOver overrides OnGameOver and DoAnimPanel.
        /// </summary>
        public virtual void OnSuccess()
        {
        }

        public virtual void OnGameOver()
        {
        }

        public virtual void DoAnimPanel()
        {
        }
    }
}
