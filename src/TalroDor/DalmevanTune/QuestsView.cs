using System.Collections.Generic;
using TalroDor.Internal;
using TalroDor.Internal.Animation;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using Firebase.Analytics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Ads.Deals;
using TalraTia.Ads.V1.Components;
using TalraTia.Common.Runtime.Utils;
using TalraTia.Tech;
using TalraTia.Virality;

namespace TalroDor.DalmevanTune
{
    public class QuestsView : View<QuestsView>
    {
        public RectTransform QuestsParent;
        public TextMeshProUGUI GlobalQuestDesc;
        public TextMeshProUGUI GlobalQuestReward;
        public GameObject GlobalQuestDefaultDock;
        public GameObject GlobalQuestClaimDock;
        public QuestUIElement QuestUIElementPrefab;
        public Sprite UndoneSprite;
        public Sprite DoneSprite;
        public Image DefaultGlobalQuestToggle;
        public RectTransform GlobalQuestToggleParent;
        public RectTransform CoinParent;
        public RectTransform CoinDestination;
        private List<QuestUIElement> _UIElements = new();
        private List<Image> _globalQuestElements = new();
        public AAGameEventBool OnOpenOverlayPriorityPanel;

        private void Start()
        {
            // One UI element and one divider per configured quest; Refresh shows at most this many
            // slots.
            for (int i = 0; i < QuestsManager.Instance.Config.QuestsCount; i++)
            {
                var UIElement = Instantiate(QuestUIElementPrefab, QuestsParent);
                _UIElements.Add(UIElement);

                var globalQuestDivider = Instantiate(DefaultGlobalQuestToggle, GlobalQuestToggleParent);
                _globalQuestElements.Add(globalQuestDivider);
                globalQuestDivider.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Does nothing until RemoteConfig is initialized. Priority order: level qualifier, then
        /// the obsession balancer (also needs an app-open ad), then the quests panel unless the
        /// first panel is TREASURE_HUNT. Every shown panel records LastForceClose.
        /// </summary>
        public void Open()
        {
            if (RemoteConfig.Initialized)
            {
                var firstPanelShown = AdsConfig.Instance.Expert.FirstPanel;
                var intervalBetweenAutomaticShow = AdsConfig.Instance.Expert.IntervalBetweenAutomaticShow;
                // A negative interval means there is no wait between automatic shows.
                if (intervalBetweenAutomaticShow < 0 || (AdsManager.LastAutomaticShow + intervalBetweenAutomaticShow) <= SystemInfo.systemUpTime)
                    Manager.INTER_COUNTER_ACTION_TYPE = 1;
                else
                    Manager.INTER_COUNTER_ACTION_TYPE = -1;

                var mustShowLevelQualifier = LevelQualifierView.GetItem().LevelHasQualifier(ForfeitManager.GetInstance().mainSave.level) && AdsConfig.Instance.Expert.FirstPanel == FirstPanel.LEVEL_QUALIFIER && AdsManager.Instance.CanForceClosePanel();
                var mustShowObsession = AdsManager.Instance.CanShowObsessionBalancer() && ObsessionManager.NeedConnection;
                if (mustShowLevelQualifier)
                {
                    OnOpenOverlayPriorityPanel.Raise(false);
                    LevelQualifierView.GetItem().Open();
                    AdsManager.LastForceClose = SystemInfo.systemUpTime;
                }
                else if (mustShowObsession && AdsManager.Instance.CanShowAppOpenAd())
                {
                    OnOpenOverlayPriorityPanel.Raise(false);
                    ObsessionManager.GetInstance().ShowBalancer(Refresh);
                    AdsManager.LastForceClose = SystemInfo.systemUpTime;
                }
                else if (firstPanelShown != FirstPanel.TREASURE_HUNT)
                {
                    OnOpenOverlayPriorityPanel.Raise(false);
                    gameObject.SetActive(true);
                    Refresh();
                    AdsManager.LastForceClose = SystemInfo.systemUpTime;
                }
            }
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        public void Refresh()
        {
            var save = QuestsManager.Instance.CurrentSave;
            if (save == null)
                return;

            // Bounded by both lists, so extra save slots or extra UI elements are skipped.
            for (int i = 0; i < _UIElements.Count && i < save.QuestsState.Count; i++)
            {
                _UIElements[i].Refresh(i, save.QuestsState[i]);
            }
        }

        public void ClaimGlobalReward()
        {
            QuestsManager.Instance.ClaimGlobalQuest();
            Refresh();
        }

        /// <summary>
        /// Timeline: docks swap at 0.1 s, coins fly at 0.2 s, the view refreshes at 0.5 s, and the
        /// destination resets at 1.7 s.
        /// </summary>
        public void ShowReward(int amount)
        {
            CoinParent.anchoredPosition = new Vector2(-120, 160);

            SFXManager.Instance.PlaySFX("SFX_Coin");

            if (GlobalQuestClaimDock.TryGetComponent(out DisappearAnimation disappearAnimation) && GlobalQuestDefaultDock.TryGetComponent(out DisappearAnimation disappearAnimation2))
            {
                var sequence = DOTween.Sequence();
                sequence.InsertCallback(0.1f, disappearAnimation.Appear);
                sequence.InsertCallback(0.1f, disappearAnimation2.Disappear);
            }

            Invoke(nameof(Refresh), 0.5f);
            RectTransform rt = CoinDestination;
            var moveUp = rt.anchoredPosition;
            // The destination is raised 100 during the flight; the 1.7 s callback lowers it by the
            // same 100 and puts x at 0.
            moveUp.y += 100;
            rt.anchoredPosition = moveUp;
            var sequence2 = DOTween.Sequence();
            sequence2
                .InsertCallback(0.2f, () => SFXManager.Instance.PlaySFX("SFX_Coin_Collect"))
                .InsertCallback(0.2f, () => CoinsManager.Instance.CollectCoins<UICoin>(amount, CoinParent, rt))
                .InsertCallback(1.7f, () => rt.anchoredPosition = new Vector2(0f, rt.anchoredPosition.y - 100f));
        }

        /// <summary>
        /// Only acts when no quest is claimable; the same panel priority as Open applies.
        /// </summary>
        public void ValidateQuests()
        {
            if (!QuestsManager.Instance.HasQuestToClaim())
            {
                var mustShowLevelQualifier = LevelQualifierView.GetItem().LevelHasQualifier(ForfeitManager.GetInstance().mainSave.level) && AdsConfig.Instance.Expert.FirstPanel == FirstPanel.LEVEL_QUALIFIER && AdsManager.Instance.CanForceClosePanel();
                var mustShowObsession = AdsManager.Instance.CanShowObsessionBalancer() && ObsessionManager.NeedConnection;
                if (mustShowLevelQualifier)
                {
                    OnOpenOverlayPriorityPanel.Raise(false);
                    LevelQualifierView.GetItem().Open();
                    AdsManager.LastForceClose = SystemInfo.systemUpTime;
                }
                else if (mustShowObsession && AdsManager.Instance.CanShowAppOpenAd())
                {
                    OnOpenOverlayPriorityPanel.Raise(false);
                    ObsessionManager.GetInstance().ShowBalancer(Refresh);
                    AdsManager.LastForceClose = SystemInfo.systemUpTime;
                }
                else
                {
                    var globalIndex = QuestsManager.Instance.CurrentSave.GlobalQuestIndex;
                    var globalQuestValidated = QuestsManager.Instance.CurrentSave.GlobalQuestProgress >= QuestsManager.Instance.Config.GlobalQuests[globalIndex].Goal;

                    if (globalQuestValidated)
                    {
                        OnOpenOverlayPriorityPanel.Raise(false);
                        gameObject.SetActive(true);
                        Refresh();
                    }
                    else
                    {
                        // When the global quest is unfinished, the panel stays open unless
                        // CloseQuestPanelAfterFinish is set, and the same flag goes to the overlay
                        // event.
                        OnOpenOverlayPriorityPanel.Raise(AdsConfig.Instance.Quests.CloseQuestPanelAfterFinish);
                        gameObject.SetActive(!AdsConfig.Instance.Quests.CloseQuestPanelAfterFinish);
                        Refresh();
                    }
                }
            }
        }
    }
}
