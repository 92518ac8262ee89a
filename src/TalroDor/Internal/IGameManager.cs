/*
 * Runs a level's life cycle in a Unity scene and leaves most visuals to subclasses through empty
 * virtual hooks. Start wakes the event handler, and the start button sets the shared started flag
 * and raises gameHasStartedEvent. A win or a loss then ends the level once, guarded by isSuccess
 * and isGameOver. A first loss opens the continue popup, whose answer either resumes play or ends
 * the level. Every end raises levelCompletedEvent and asks AASauce for an interstitial.
 * Progression and fever changes go out only as raised game events, so the class keeps little state
 * beyond the end flags, the popup flag and the scene load it starts.
 */
using System;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.TestApp;
using TalroDor.Internal.UI;
using TalraTia.Tech.Items;

namespace TalroDor.Internal
{
    public class IGameManager : AAMonoBehaviour
    {
        /// <summary>
        /// Together with isGameOver, this is the once-only gate: while either is true, OnSuccess
        /// and OnGameOver return at once. Only the revive callback clears isGameOver, and nothing
        /// in this class clears isSuccess.
        /// </summary>
        protected internal bool isSuccess;
        protected internal bool isGameOver;
        
        [HideInInspector]
        public MenuManagerSettings menuManagerSettings
        {
            // The singleton is looked up on each read, so this follows whatever instance
            // MenuManagerSettings holds at that moment; the two accessors below work the same way.
            get
            {
                return MenuManagerSettings.instance;
            }
        }
        [HideInInspector]
        public IColorManager colorManager
        {
            get
            {
                return IColorManager.instance;
            }
        }
        
        public GlobalBool useButtonStart;
        [SerializeField]
        public CanvasBackground _canvasBackground;
        private protected GlobalVariables globalVariables
        {
            get
            {
                return GlobalVariables.instance;
            }
        }
        [System.NonSerialized]
        public LevelManager levelManager;
        [SerializeField]
        private GlobalBool NO_SHADOW;
        [SerializeField]
        private AAGameEvent hideTextScore;
        [SerializeField]
        private AAGameEvent showTextScore;
        [SerializeField]
        private AAGameEvent hideTextTuto;
        public virtual void ShowTextScore()
        {
        }
        public virtual void HideTextScore()
        {
        }
        public virtual void _DOUIBonusLevelAnim(bool _showBonusBandeau)
        {
        }
        
        [SerializeField]
        public GlobalBool IS_LEVEL_BONUS;
        [SerializeField]
        internal bool isFirstLevel;
        
        public CreativeTest _creativeTest;
        [SerializeField]
        private GlobalInt LEVEL_PLAYED_SINCE_WAKE_UP;
        [SerializeField]
        private GlobalBool isShowingHandUpgradeTuto;
        [SerializeField]
        private AAGameEventBool DOShowUIBonusBandeauEvent;
        [SerializeField]
        private GameManagerEventHandler _gameManagerEventHandler;
        /// <summary>
        /// Swaps the asset behind gameHasStarted, so later reads and writes go to the new asset
        /// while the old one keeps its last value.
        /// </summary>
        public void SetGameHasStartedGB(GlobalBool gb)
        {
            gameHasStartedGB = gb;
        }
        [SerializeField]
        private bool HideProperties;
        [SerializeField]
        private protected GlobalFloat progression;
        [SerializeField]
        private protected GlobalBool useWorldMap;
        /// <summary>
        /// These event fields are neither public nor marked SerializeField, so Unity does not fill
        /// them from the scene, and they must be assigned in code before the methods below raise
        /// them.
        /// </summary>
        internal AAGameEvent onGameManagerStarted;
        internal AAGameEvent onMainSceneWillBeReload;
        internal AAGameEventBool gameHasStartedEvent;
        internal AAGameEventIntBoolInt levelCompletedEvent;
        internal AAGameEventString gameOverWhyEvent;
        internal AAGameEventIntInt initMenuManager;
        internal AAGameEvent addFeverAmount;
        internal AAGameEventInt addPoint;
        internal AAGameEvent incrementProgression;
        internal AAGameEventBool incrementProgressionBool;
        internal AAGameEventFloat incrementProgressionFloat;
        internal AAGameEventInt forceProgressionInt;
        internal AAGameEventFloat forceProgressionFloat;
        [SerializeField]
        internal AAGameEvent onFeverDone;
        internal bool showingPopupContinue;
        [SerializeField]
        private GlobalBool gameHasStartedGB;
        public GameObject[] toDisableAtStart;
        
        /// <summary>
        /// Kept in gameHasStartedGB, the asset the frame ticks read.
        /// </summary>
        public bool gameHasStarted { get => gameHasStartedGB.value; set => gameHasStartedGB.Set(value); }
        /// <summary>
        /// Wakes the event handler, which raises onGameManagerStarted; true once it is done.
        /// </summary>
        public bool DOAwake()
        {
            _gameManagerEventHandler.DOAwake(this);
            return true;
        }
        /// <summary>
        /// Unity calls Start once before the first frame update, so a subclass that overrides Start
        /// must call the base to keep the handler woken.
        /// </summary>
        public virtual void Start()
        {
            DOAwake();
        }
        public void ForceShowButtonStart()
        {
        }
        public void OnUpgradeCompetenceLevel(string s)
        {
        }
        public void AnimUpgradeCompleted()
        {
        }
        public virtual void GameManagerStarted()
        {
        }
        /// <summary>
        /// Reports the current level to AASauce, then sets the shared flag before raising the
        /// event, so listeners that read the flag already see true.
        /// </summary>
        public virtual void OnClickedButtonStart()
        {
            AASauce.OnGameStarted(CurrentLevel.instance.currentLevel);
            gameHasStarted = true;
            gameHasStartedEvent.Raise(true);
        }
        internal Coroutine coroutineStartButton;
        [ContextMenu("ForceShowCrossPromo")]
        private void ForceShowCrossPromo()
        {
        }
        [ContextMenu("ForceHideCrossPromo")]
        internal void ForceHideCrossPromo()
        {
        }
        [ContextMenu("DO ONStart")]
        public virtual void ONStart()
        {
        }
        public virtual void SetColors()
        {
        }
        public virtual void SetUiColors()
        {
        }
        /// <summary>
        /// A call with no argument binds to this overload and not to the bool one below, because C#
        /// prefers the candidate that needs no default filled in. Reaching incrementProgressionBool
        /// takes IncrementProgression(true) or IncrementProgression(false).
        /// </summary>
        public virtual void IncrementProgression()
        {
            incrementProgression.Raise();
        }
        public virtual void IncrementProgression(bool isPerfect = false)
        {
            incrementProgressionBool.Raise(isPerfect);
        }
        public virtual void IncrementProgression(float pourcentToAdd)
        {
            incrementProgressionFloat.Raise(pourcentToAdd);
        }
        /// <summary>
        /// ForceProgression(1) picks the int overload and ForceProgression(1f) picks this one, and
        /// each raises its own event.
        /// </summary>
        public virtual void ForceProgression(float currentProgression)
        {
            forceProgressionFloat.Raise(currentProgression);
        }
        public virtual void ForceProgression(int currentProgressionInt)
        {
            forceProgressionInt.Raise(currentProgressionInt);
        }
        public virtual void AddFeverAmount()
        {
            addFeverAmount.Raise();
        }
        public virtual void AddPoint(int point)
        {
        }
        public virtual void OnFeverDone()
        {
            onFeverDone.Raise();
        }
        [ContextMenu("DO ON SUCCESS")]
        private void ForceGameSuccess()
        {
        }
        /// <summary>
        /// The level is won once: the next level is kept, the fever gets its share, then the level
        /// end is raised and an interstitial asked for.
        /// </summary>
        public virtual void OnSuccess()
        {
            if (isSuccess || isGameOver)
                return;
            isSuccess = true;
            // The flag is turned off before any end event, so listeners and frame ticks already
            // see play stopped.
            gameHasStarted = false;
            // The level is read before OnLevelComplete, so the event carries the level just won,
            // for example 7, even if the call moves CurrentLevel on to 8.
            int level = CurrentLevel.instance.currentLevel;
            levelManager.OnLevelComplete();
            AddFeverAmount();
            levelCompletedEvent.Raise(level, true, Score.score);
            ShowInterstitial();
        }
        [ContextMenu("DO ON GAME OVER")]
        private void ForceGameSOver()
        {
        }
        /// <summary>
        /// Trace: a first loss sets isGameOver and shows the popup. A revive clears isGameOver, and
        /// a second loss in the same level finds showingPopupContinue true and ends at once. While
        /// the popup is up, isGameOver blocks both OnSuccess and any further OnGameOver.
        /// </summary>
        public virtual void OnGameOver([Optional]string reasonOfGameOver)
        {
            if (isSuccess || isGameOver)
                return;
            isGameOver = true;
            gameHasStarted = false;
            // The continue popup is offered once a level; after that a loss ends the level.
            if (showingPopupContinue)
            {
                GameEndedLogic();
                return;
            }
            showingPopupContinue = true;
            // The menu answers later through the callback: true leads to the revive path, false to
            // GameEndedLogic.
            IMenuManager.ShowPopupContinue(OnGameOver_PopupContinueCallback);
        }
        public virtual void OnGameOver_PopupContinueCallback(bool success)
        {
            if (success)
                OnGameOver_PopupContinue_SUCCESS_Callback();
            else
                OnGameOver_PopupContinue_FAIL_Callback();
        }
        /// <summary>
        /// Revived: the level goes on.
        /// </summary>
        public virtual void OnGameOver_PopupContinue_SUCCESS_Callback()
        {
            // isSuccess is never set on a loss, so clearing isGameOver reopens both ends. Raising
            // true again reaches the same listeners as the start button.
            isGameOver = false;
            gameHasStarted = true;
            gameHasStartedEvent.Raise(true);
        }
        public virtual void OnGameOver_PopupContinue_FAIL_Callback()
        {
            GameEndedLogic();
        }
        public virtual void DisableLevel()
        {
        }
        /// <summary>
        /// The level is lost for good: the level end is raised with the same level to play again, then
        /// an interstitial asked for.
        /// </summary>
        public virtual void GameEndedLogic()
        {
            // isGameOver stays true here, so later win or loss calls on this manager are ignored.
            int level = CurrentLevel.instance.currentLevel;
            // Unlike OnSuccess, this path touches neither levelManager nor the fever amount.
            levelCompletedEvent.Raise(level, false, Score.score);
            ShowInterstitial();
        }
        /// <summary>
        /// Loads the game scene again, which builds the level reached.
        /// </summary>
        public virtual void ReloadLevel()
        {
            // Raised first, so listeners hear of the reload before the scene load begins.
            onMainSceneWillBeReload.Raise();
            // The active scene is reloaded by its build index. The operation is kept in _async for
            // getAsyncScene, which returns null until the first reload.
            _async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        }
        /// <summary>
        /// At the level's end: an interstitial, where AASauce's rules allow one.
        /// </summary>
        public virtual void ShowInterstitial()
        {
            // isSuccess is false after any loss, so the call tells a win from a loss.
            // MyInterstitialCallback is passed as the callback hook.
            AASauce.ShowInterstitial(MyInterstitialCallback, isSuccess, "level_end");
        }
        public virtual void FadeInGameEndCallBack()
        {
        }
        private protected AsyncOperation _async;
        public AsyncOperation getAsyncScene()
        {
            return _async;
        }
        public virtual void OnUiProgessionCompletedEventCallback()
        {
        }
        public virtual void MyInterstitialCallback()
        {
        }
        public virtual void OnFeverTriggered()
        {
        }
        /// <summary>
        /// Per-frame hooks that receive the started flag. The base versions do nothing.
        /// </summary>
        public virtual void ONUpdate(bool gameHasStarted)
        {
        }
        public virtual void ONFixedUpdate(bool gameHasStarted)
        {
        }
        protected virtual void OnApplicationQuit()
        {
        }
        /// <summary>
        /// A loss goes through OnGameOver with no reason given, so the continue popup rules still
        /// apply.
        /// </summary>
        public virtual void OnGameWinLose(bool win)
        {
            if (win)
                OnSuccess();
            else
                OnGameOver();
        }
        public virtual void OnSkinUpdated(Skin skin)
        {
        }
        /// <summary>
        /// The level is passed without being won: the next level is played.
        /// </summary>
        public virtual void SkipLevel()
        {
            // There is no guard and no levelCompletedEvent here: the level manager is told and the
            // scene reloads, whatever isSuccess or isGameOver hold.
            levelManager.OnLevelComplete();
            ReloadLevel();
        }
        /// <summary>
        /// Stops the game's ticks once the start banner has had its moment.
        /// </summary>
        public virtual void OnPauseWithDelay()
        {
            // DOTween runs the lambda after 0.5 seconds, and the write goes through the property
            // to whichever asset gameHasStartedGB holds at that time.
            DOVirtual.DelayedCall(0.5f, () => gameHasStarted = false);
        }
        public virtual void OnShopOpened()
        {
        }
        public virtual void OnShopClosed()
        {
        }
    }
}
