using DG.Tweening;
using System;
using TalroDor.Internal.Settings.UI;
using TalroDor.DalmevanTune;
using UnityEngine;
using Object = UnityEngine.Object;
using TMPro;
using UnityEngine.SceneManagement;
using TalroDor.Internal.Settings;
using Dalmevan.Meta;

namespace TalroDor.Internal.UI {
    public class UIPanelSuccess : UIPanelLevelEndInterface
    {
        private MenuManagerSettings settings => MenuManagerSettings.instance;
        private RewardManagerSettings rewardManagerSettings => RewardManagerSettings.instance;
        private PanelSuccessSettings panelSuccessSettings => PanelSuccessSettings.instance;
        public static UIPanelSuccess instance;
        
        public TalroDor.DalmevanTune.SkinProgressionView _SkinProgressionView;
        
        public UIButtonReset uiButtonReset;
        [SerializeField] private GlobalBool useRewardManager;
        [SerializeField] private GlobalBool useResetButton;
        [NonSerialized]public bool AutoSpawnSuccess;
        
        public UICollectRewardContainer uiCollectRewardContainer;
        
        private bool onSuccessAlreadyCalled;
        public override void Awake()
        {
            instance = this;
            useRewardManager = rewardManagerSettings.useRewardManager;
            if(uiCollectRewardContainer == null)
                uiCollectRewardContainer = GetComponentInChildren<UICollectRewardContainer>(true);  
            if(useRewardManager)
            uiCollectRewardContainer.container.SetActive(false);
        }
        public override void Start()
        {
            SceneManager.activeSceneChanged += SceneManagerOnactiveSceneChanged;
            
        }
        void SceneManagerOnactiveSceneChanged(Scene arg0, Scene arg1)
        {
            onSuccessAlreadyCalled = false;
        }
        public override void Setup() {
            
            if(useResetButton != null)
            if (useResetButton.value)
            {
                DalmevanTune.ForceSetupSpecificPanel(uiButtonReset.uiCollectRewardContainer.gameObject);
                uiButtonReset.uiCollectRewardContainer.container.SetActive(true);
            }
        }
        
        public override void OnSuccess()
        {
            
            if (onSuccessAlreadyCalled)
                return;

            onSuccessAlreadyCalled = true;
            
            
#if UNITY_EDITOR && SHOULD_CHECK_DALMEVAN_GAMEPLAY_SET_UP
            
            // dalmevan tune sanity check
            
            if (_SkinProgressionView == null)
            {
                Debug.LogWarning($"[{nameof(UIPanelSuccess)}] {nameof(_SkinProgressionView)} is null");
            }
            
            if (uiButtonReset == null)
            {
                Debug.LogWarning($"[{nameof(UIPanelSuccess)}] {nameof(uiButtonReset)} is null");
            }
            
#endif
            // dalmevan tune setup
            
            _SkinProgressionView.Refresh();
            
            uiButtonReset.Setup(this);
            
            
            if (useRewardManager.value)
            {
                uiCollectRewardContainer?.WhenSucees();
                DalmevanTune.ForceSetupSpecificPanel(uiCollectRewardContainer.gameObject);
                uiCollectRewardContainer.container.SetActive(true);
                UIPanelContainer.MonoShowSubPanel2(this, uiCollectRewardContainer);
            }
            else 
            {
                Debug.Log("Reward Deactivate");
            }
            
            Debug.Log("NBLEVEL"+CurrentLevel.instance.currentLevel);
            if (panelSuccessSettings.UseShowPanelIfLevelMultiple5)
            {
                if ((CurrentLevel.instance.currentLevel) % panelSuccessSettings.LevelCount == 0)
                {
                    DalmevanTune.ForceSetupSpecificPanel(DalmevanTune.panelRate.gameObject);
                    UIPanelContainer.MonoShowSubPanel2(this, DalmevanTune.panelRate);
                }
            }

            // The leaderboard climb for the level won: the levels won go from one less to the count
            // kept (the level index reached, from 0).
            int levelsWon = CurrentLevel.instance.currentLevel;
            Leaderboard.First.Show(levelsWon - 1, levelsWon, LeaderboardDataManager.GetPlayerName());
        }

        public override void DoAnimPanel()
        {
            DOVirtual.DelayedCall(
                5f, () => GameManager.Instance.ReloadLevel())
                .SetUpdate(true);
        }

        public void ShowSuccessPanel()
        {
        }
        
    }
}
