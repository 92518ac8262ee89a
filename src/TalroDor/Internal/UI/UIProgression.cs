using System.Linq;
using TalroDor.Internal.Settings.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Settings;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Most members are virtual, so a subclass can replace any step of the bar while the Unity
    /// messages stay private here.
    /// </summary>
    public class UIProgression : AAMonoBehaviour
    {
        //UIProgrssionBar_RoundLeft GO
        [field: UnityEngine.SerializeField]
        private protected GlobalGameObject uiProgressionBarRoundLeftGO;

        //UIProgrssionBar_RoundRight GO
        [field: UnityEngine.SerializeField]
        private protected GlobalGameObject uiProgressionBarRoundRightGO;
        
        [field: UnityEngine.SerializeField]
        private AAGameEvent barTweenScaleInStart;
        
        [field: UnityEngine.SerializeField]
        private AAGameEvent barTweenScaleInEnd;

        [field: UnityEngine.SerializeField]
        private AAGameEvent barTweenScaleOutStart;

        [field: UnityEngine.SerializeField]
        private AAGameEvent barTweenScaleOutEnd;

        // Text score
        [field: UnityEngine.SerializeField]
        private GlobalBool displayTextScore;
        
        public AAGameEvent progressionCompletedEvent;

        [field: UnityEngine.SerializeField]
        internal bool completed;

        // Full container behind timer
        [field: UnityEngine.SerializeField]
        internal CanvasGroup canvasGroup;

        // The bar itself, the colored one
        [field: UnityEngine.SerializeField]
        internal RectTransform containerBar;

        // the 'level number' in the middle
        [field: UnityEngine.SerializeField]
        internal TextMeshProUGUI textLevel;

        // text showing score int
        [field: UnityEngine.SerializeField]
        private TextMeshProUGUI textScore;

        /// <summary>
        /// Unity writes the serialized value over this initializer, so the zero holds only for a
        /// newly added component.
        /// </summary>
        [field: UnityEngine.SerializeField]
        internal int currentStep = 0;

        [field: UnityEngine.SerializeField]
        internal int steps;

        /// <summary>
        /// Where the bar stands: a share of the bar, or on the grid the step reached.
        /// </summary>
        internal float currentProgression;

        /// <summary>
        /// Whole steps reached: Init sets the place it is given (on the grid, the level's step).
        /// </summary>
        internal int currentProgressionInt;

        /// <summary>
        /// Not serialized, so this flag starts false each time the component loads.
        /// </summary>
        private protected bool tweenScaleTextScoreIsTweening;

        /// <summary>
        /// Progression bar settings.
        /// How it looks.
        /// You can set icons or stars
        /// </summary>
        [SerializeField]
        private PROGRESSION_BAR_TYPE PROGRESSION_BAR_TYPE => default;

        /// <summary>
        /// Looked up through the shared instance on every access; nothing is cached here.
        /// </summary>
        private MenuManagerSettings settings => MenuManagerSettings.instance;

        /// <summary>
        /// On first activation Unity calls Awake, then OnEnable, then Start; only OnEnable repeats
        /// on later reactivations.
        /// </summary>
        private void Awake()
        {
        }

        private void Start()
        {
        }
        
        public void DOOnStart()
        {
        }

        public void OnScoreUpdated()
        {
        }

        /// <summary>
        /// The steps parameter hides the field of the same name, which must be reached as
        /// this.steps.
        /// </summary>
        public virtual void Init(int currentLevel, int steps = 0)
        {
            this.steps = steps;
            currentProgressionInt = currentLevel;
        }

        /// <summary>
        /// Shows the current level's number in the middle of the bar.
        /// </summary>
        public virtual void SetValueText(string currentLevel, string nextLevel)
        {
            textLevel.text = currentLevel;
        }

        public virtual void HideTextScore()
        {
        }

        public virtual void ShowTextScore()
        {
        }

        public virtual void Setup()
        {
        }

        public virtual void Increment(float pourcentToAdd)
        {
            currentProgression += pourcentToAdd;
        }

        public virtual void Increment(bool isPerfect = false)
        {
            Increment();
        }

        /// <summary>
        /// A call with no arguments binds here, never to Increment(bool), because C# prefers the
        /// overload that needs no default filled in.
        /// </summary>
        public virtual void Increment()
        {
        }

        /// <summary>
        /// Force current pourcentage and status
        /// Useful for reboot / reroll from dynqmic obstacles
        /// eg: Pinball level width dynamic bonus to allow replay
        /// </summary>
        public virtual void ForceProgression(float currentProgression)
        {
            this.currentProgression = currentProgression;
        }
        
        /// <summary>
        /// Force current pourcentage and status
        /// Useful for reboot / reroll from dynqmic obstacles
        /// eg: Pinball level width dynamic bonus to allow replay
        /// Unused
        /// </summary>
        public virtual void ForceProgression(int currentProgressionInt)
        {
            this.currentProgressionInt = currentProgressionInt;
            currentProgression = currentProgressionInt;
        }

        /// <summary>
        /// An int argument binds to this overload; pass a float to reach the one below.
        /// </summary>
        public virtual void DecrementProgression(int amount)
        {
        }

        public virtual void DecrementProgression(float amount)
        {
        }

        /// <summary>
        /// Brings the bar back to empty: no step taken, progression 0.
        /// </summary>
        public virtual void ResetUIProgression()
        {
            currentStep = 0;
            currentProgressionInt = 0;
            currentProgression = 0f;
            ForceProgression(0);
        }

        public virtual void OnLevelCompleted(int level, bool success, int score)
        {
        }

        public virtual void DOSetupForBonusLevel()
        {
        }

        private void OnEnable()
        {
        }
    
        public virtual void OnGameManagerStarted()
        {
        }

        public virtual void OnGameHasStarted(bool isStarted)
        {
        }
    }
}
