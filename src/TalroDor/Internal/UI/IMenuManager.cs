/*
 * Central menu component. Awake stores the newest instance in a static field, and the static entry
 * points (continueScreen, CANVAS, ShowPopupContinue, SpawnTextInGameUI, OnSuccess, OnGameOver)
 * pass their calls on to that object's serialized references and virtual methods. On wake it hides
 * a configured set of canvas groups and then wakes the continue screen. At level end,
 * OnLevelCompleted hides the in-game panel and opens either the success panel or the game-over
 * panel. Most hooks are virtual, so a derived manager can replace their behavior.
 */
using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public partial class IMenuManager : MonoBehaviour
    {
        public MenuManagerSettings settings ;
    
        [SerializeField] private List<SavePositionAwakeAndResetOnEnable> _savePositionAwakeAndResetOnEnableList;
        [SerializeField] private GlobalBool isOldDevice;

        /// <summary>
        /// Each group listed here is made invisible and non-interactive in DOAwake.
        /// </summary>
        [SerializeField]
        private List<CanvasGroup> canvasGroupsToHideAtAwake;

        /// <summary>
        /// Set in Awake. A static member that reads it without a check throws
        /// NullReferenceException if it is called before any IMenuManager has woken. When several
        /// instances exist, the last one to run Awake is the one used.
        /// </summary>
        protected static IMenuManager instance;
        public static int fakeCumulatedScore;

        /// <summary>
        /// Set when the player skips the continue popup and goes to the lose screen.
        /// </summary>
        public static bool winSkipped;

        public UnityEvent doOnStart;
        
        public OnScoreUpdated onScoreUpdated;
        public OnBestScoreUpdated onBestScoreUpdated;
        public AAGameEventIntBool onNewBestScore;

        public void OnShopOpened()
        {
        }
    
        public void OnShopClosed()
        {
        }
    
        public GlobalGameObject uiCam;
        public GlobalBool useLevelSelectionUI;

        [SerializeField]
        public Camera UI_CAM;

        public ContinueScreen _continueScreen;
        /// <summary>
        /// Static shortcut to the continue screen serialized on the registered instance.
        /// ShowPopupContinue reads it.
        /// </summary>
        public static ContinueScreen continueScreen
        {
            get
            {
                return instance._continueScreen;
            }
        }

        public UIConfettis uiConfettis;

        #region UIPanel
        public GameObject uiPanelInGame;
        public UIPanelSuccess uiPanelSuccess;
        public UIPanelGameOver uiPanelGameOver;
        #endregion 
    
        public PanelMunition panelMunition;
        public static void InitMunitionPanel(int count)
        {
        }
        public static void UseOneMunition()
        {
        }
        public static bool CanUseMunition()
        {
            return false;
        }

        /// <summary>
        /// Passes the callback unchanged to the continue screen, which decides what bool it
        /// receives.
        /// </summary>
        public static void ShowPopupContinue(UnityAction<bool> onRewardedVideoSuccess)
        {
            continueScreen.ShowPopupContinue(onRewardedVideoSuccess);
        }
        
        public Canvas canvas;
        /// <summary>
        /// Same lookup as continueScreen, but for the canvas on the registered instance.
        /// </summary>
        public static Canvas CANVAS
        {
            get { return instance.canvas;
            }
        }
        
        private Camera cam;

        #region SPAWNABLE UI IN GAME

        /// <summary>
        /// Holds only the most recent spawn, because each successful call overwrites it.
        /// </summary>
        private ITextScoreInGame textScoreInGameUIPrefab;
        
        public bool canSpawnTextScoreInGameUIPrefab = false;
    
        /// <summary>
        /// Spawns an in-game UI text at the given screen position
        /// </summary>
        public virtual ITextScoreInGame _SpawnTextInGameUI(string text, Vector3 screenPosition)
        {
            // With the flag off, which is its default, nothing is spawned and callers receive
            // null, so they must handle a null result.
            if (canSpawnTextScoreInGameUIPrefab)
            {
                // Passes this manager to Spawn along with the text and position. The result is
                // kept in the field and also returned.
                textScoreInGameUIPrefab = ITextScoreInGame.Spawn(text, this, screenPosition);
                return textScoreInGameUIPrefab;
            }
            else
            {
                return null;
            }
        }

        public static ITextScoreInGame SpawnTextInGameUI(string text, Vector3 screenPosition )
        {
            // Unity's bool conversion also treats a destroyed instance as absent. This path
            // therefore logs an error and returns null instead of throwing, unlike the other
            // static forwarders.
            if (instance)
                return instance._SpawnTextInGameUI(text, screenPosition);
            Debug.LogError("no iuimanager, cannot spawn text in game ui");
            return null;
        }

        #endregion

        public virtual void InitUIPool()
        {
        }
    
        public virtual void DespawnUIPool()
        {
        }

        #region UI_SCORE
        public CanvasGroup menuManagerCanvasGroup;
        public CanvasGroup gameModeSelectionCanvasGroup;
        public TextMeshProUGUI textDiamond;
        public int diamondCount;
        #endregion
        public bool dotweenIndependantTimeScale;

        public TextMeshProUGUI textComboCount;
        public TextMeshProUGUI textComboCountStatic;
        public RectTransform rectTransform;
        public TextMeshProUGUI textNewBestScore;
        
        public virtual void OnGameManagerStarted()
        {
        }

        /// <summary>
        /// For example, levelCompleted true with currentLevel 4 hides the in-game panel and calls
        /// _OnSuccess(4), while false calls _OnGameOver(4). The score argument is not read here,
        /// and the two-argument OnLevelCompleted overload is a separate method.
        /// </summary>
        public virtual void OnLevelCompleted(int currentLevel, bool levelCompleted, int score)
        {
            // Hidden first so that it is not left visible along with the end panel that opens
            // next.
            uiPanelInGame.SetActive(false);
            if (levelCompleted)
                _OnSuccess(currentLevel);
            else
                _OnGameOver(currentLevel);
        }

        #region Diamond

        public static void Add1Diamond()
        {
        }

        public virtual void _Add1Diamond()
        {
        }

        #endregion

        private void Awake()
        {
            // Registered before DOAwake runs, so an override of DOAwake can already use the static
            // accessors.
            instance = this;
            DOAwake();
        }

        /// <summary>
        /// The level-end panels and the continue popup start hidden.
        /// </summary>
        public virtual void DOAwake()
        {
            // Alpha 0 hides each group. Turning off interactable and blocksRaycasts stops it from
            // taking input or blocking clicks on UI behind it. A null list or entry throws here.
            foreach (var canvasGroup in canvasGroupsToHideAtAwake)
            {
                canvasGroup.alpha = 0;
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;
            }
            // Runs only after every group is hidden. isAwake becomes true only when both steps
            // finish, so an exception in either one leaves it false.
            _continueScreen.DOAwake();
            isAwake = true;
        }

        private void OnSceneLoaded(Scene arg0, LoadSceneMode mode)
        {
        }

        public virtual void OnGameStarted(bool started)
        {
        }

        public virtual void OnLevelCompleted(int level, bool success)
        {
        }

        public virtual void INIT()
        {
        }

        #region PUBLIC UI STUFF

        public static void DOCongrats(string s)
        {
        }

        public virtual void _DOCongrats(string s)
        {
        }

        public static void DOCongratsLONG(string s)
        {
        }
        
        public virtual void _DOCongratsLONG(string s)
        {
        }

        public static void DOCongratsStatic(string s, float scaleStart = 3, float scaleEnd = 1.2f, float duration = 0.3f)
        {
        }
        public  static void DOCongratsStaticNoAlphaAtStart(string s, float scaleStart = 3, float scaleEnd = 1.2f, float duration = 0.3f)
        {
        }

        public virtual void _DOCongratsStatic(string s, float scaleStart = 3, float scaleEnd = 1.2f, float duration = 0.3f)
        {
        } 

        public virtual void _DOCongratsStaticNoAlphaAtStart(string s, float scaleStart = 3, float scaleEnd = 1.2f)
        {
        }

        public static void HideCongrats()
        {
        }
        public virtual void _HideCongrats()
        {
        }
        
        public static void AnimTextComboCount(string s, int comboCount)
        {
        }
        public virtual void _AnimTextComboCount(string s, int comboCount)
        {
        }
        
        public static void AnimOutTextComboCount(float duration, float delay)
        {
        }
        public virtual void _AnimOutTextComboCount(float duration, float delay)
        {
        }
        
        private bool isAwake;

        #endregion
    
        public GlobalBool useSceneCamInsteadOfUICam;

        private void SceneManagerOnSceneLoaded(Scene arg0, LoadSceneMode arg1)
        {
        }

        private void OnDisable()
        {
            
        }
        
        private void OnDestroy()
        {
        }

        #region LEGACY


        IEnumerator Start()
        {
            return null;
        }
    
        public static int GetLastScore()
        {
            return 0;
        }
        public virtual int _GetLastScore()
        {
            return 0;
        } 

        public static void SaveLastScore(bool isSuccess = false)
        {
        }
        public virtual void _SaveLastScore(bool isSuccess = false)
        {
        }

        public static void ResetLastScore()
        {
        }
        protected virtual void _ResetLastScore()
        {
        }
        /// <summary>
        /// Goes through the instance's virtual _OnSuccess, so an override in a derived manager is
        /// the one that runs.
        /// </summary>
        public static void OnSuccess(int level)
        {
            instance._OnSuccess(level);
        }
        public virtual void _OnSuccess(int level)
        { 
            // The parent is made active before the container's Show, because in Unity an object
            // under an inactive parent stays hidden.
            uiPanelSuccess.panelParent.SetActive(true);
            uiPanelSuccess.container.Show();
            // Sets a static flag on TapAnywhereToTriggerClickButton. The game-over path does not
            // touch this flag.
            TapAnywhereToTriggerClickButton.canClick = true;
        }

        public static void OnGameOver(int level = 1)
        {
            instance._OnGameOver(level);
        }
        /// <summary>
        /// The game-over panel's parent is turned off when the in-game panel is first set up, so it
        /// is turned on again here.
        /// </summary>
        public virtual void _OnGameOver(int level = 1)
        {
            // Same order as the success path: the parent is made active first, then the container
            // is shown.
            uiPanelGameOver.panelParent.SetActive(true);
            uiPanelGameOver.container.Show();
        }

        public static int GetFakeCumulatedScore()
        {
            return 0;
        }
    
        public virtual void OnAddPoint(int pointToAdd)
        {
        }

        #endregion

        public static void ForceOnStart()
        {
        }

        public virtual void _ForceOnStart()
        {
        }

        [ContextMenu("DO ON START")]
        public virtual void DO_ON_START()
        {

        }

        private void OnApplicationQuit()
        {
        }
    }
}
