using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.TestApp;
using TalraTia.Tech.Items;

namespace TalroDor.Internal
{
    /// <summary>
    /// Base session controller; members are virtual so that each game can override the steps it
    /// needs.
    /// </summary>
    public class IGameManager : AAMonoBehaviour
    {
        protected internal bool isSuccess;
        protected internal bool isGameOver;
        
        [HideInInspector]
        public MenuManagerSettings menuManagerSettings
        {
            get
            {
                return null;
            }
        }
        [HideInInspector]
        public IColorManager colorManager
        {
            get
            {
                return null;
            }
        }
        
        public GlobalBool useButtonStart;
        [SerializeField]
        public CanvasBackground _canvasBackground;
        private protected GlobalVariables globalVariables
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Kept out of serialization, so it is never saved with the scene and has to be assigned at
        /// runtime.
        /// </summary>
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
        public void SetGameHasStartedGB(GlobalBool gb)
        {
        }
        [SerializeField]
        private bool HideProperties;
        [SerializeField]
        private protected GlobalFloat progression;
        [SerializeField]
        private protected GlobalBool useWorldMap;
        /// <summary>
        /// These events and the one above are not serialized by Unity, so the Inspector cannot set
        /// them and they must be assigned in code before use.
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
        /// <summary>
        /// Unlike the events above, this one is serialized and can be wired in the Inspector.
        /// </summary>
        [SerializeField]
        internal AAGameEvent onFeverDone;
        internal bool showingPopupContinue;
        [SerializeField]
        private GlobalBool gameHasStartedGB;
        public GameObject[] toDisableAtStart;
        
        /// <summary>
        /// This runtime flag is not serialized and is stored separately from gameHasStartedGB.
        /// </summary>
        public bool gameHasStarted { get; set; }
        /// <summary>
        /// Returns false, since result is only set to its default.
        /// </summary>
        public bool DOAwake()
        {
            bool result = default(bool);
            
            return result;
        }
        public virtual void Start()
        {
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
        public virtual void OnClickedButtonStart()
        {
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
        public virtual void IncrementProgression()
        {
        }
        /// <summary>
        /// A call with no arguments binds to the parameterless overload above, never to this one;
        /// the flag is only used when passed explicitly.
        /// </summary>
        public virtual void IncrementProgression(bool isPerfect = false)
        {
        }
        /// <summary>
        /// An integer argument such as IncrementProgression(1) converts to float and lands here,
        /// because int has no conversion to bool.
        /// </summary>
        public virtual void IncrementProgression(float pourcentToAdd)
        {
        }
        public virtual void ForceProgression(float currentProgression)
        {
        }
        /// <summary>
        /// ForceProgression(3) picks this int overload, while ForceProgression(3f) picks the float
        /// overload above.
        /// </summary>
        public virtual void ForceProgression(int currentProgressionInt)
        {
        }
        public virtual void AddFeverAmount()
        {
        }
        public virtual void AddPoint(int point)
        {
        }
        public virtual void OnFeverDone()
        {
        }
        /// <summary>
        /// Listed in the component's context menu, so success can be triggered in the editor
        /// without finishing the level.
        /// </summary>
        [ContextMenu("DO ON SUCCESS")]
        private void ForceGameSuccess()
        {
        }
        public virtual void OnSuccess()
        {
        }
        /// <summary>
        /// Listed in the context menu, so a game over can be triggered in the editor.
        /// </summary>
        [ContextMenu("DO ON GAME OVER")]
        private void ForceGameSOver()
        {
        }
        /// <summary>
        /// Callers may omit the reason; the optional attribute then makes the parameter arrive as
        /// null, so overrides must handle a null reason.
        /// </summary>
        public virtual void OnGameOver([Optional]string reasonOfGameOver)
        {
        }
        public virtual void OnGameOver_PopupContinueCallback(bool success)
        {
        }
        public virtual void OnGameOver_PopupContinue_SUCCESS_Callback()
        {
        }
        public virtual void OnGameOver_PopupContinue_FAIL_Callback()
        {
        }
        public virtual void DisableLevel()
        {
        }
        public virtual void GameEndedLogic()
        {
        }
        public virtual void ReloadLevel()
        {
        }
        public virtual void ShowInterstitial()
        {
        }
        public virtual void FadeInGameEndCallBack()
        {
        }
        private protected AsyncOperation _async;
        public AsyncOperation getAsyncScene()
        {
            return null;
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
        public virtual void ONUpdate(bool gameHasStarted)
        {
        }
        public virtual void ONFixedUpdate(bool gameHasStarted)
        {
        }
        protected virtual void OnApplicationQuit()
        {
        }
        public virtual void OnGameWinLose(bool win)
        {
        }
        public virtual void OnSkinUpdated(Skin skin)
        {
        }
        public virtual void SkipLevel()
        {
        }
        public virtual void OnShopOpened()
        {
        }
        public virtual void OnShopClosed()
        {
        }
    }
}
