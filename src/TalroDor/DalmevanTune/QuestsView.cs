/*
 * Shows the quests panel: one row per quest slot plus the global quest's progress, reward and step
 * toggles. Start creates QuestsCount rows and as many toggles. Refresh copies the current save
 * into them; QuestsManager.Save calls it through QuestsView.Instance. ShowReward plays the coin
 * fly-in after a claim, and ValidateQuests decides after each save whether the panel stays open.
 */
using System.Collections.Generic;
using TalroDor.Internal;
using TalroDor.Internal.Animation;
using TalroDor.Internal.SOEvent;
using TalroDor.Internal.Sound;
using TalroDor.Internal.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech;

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
            // Creates one toggle per quest slot, so the toggles show the last QuestsCount steps of
            // the current global goal.
            for (int i = 0; i < QuestsManager.Instance.Config.QuestsCount; i++)
            {
                var UIElement = Instantiate(QuestUIElementPrefab, QuestsParent);
                _UIElements.Add(UIElement);

                var globalQuestDivider = Instantiate(DefaultGlobalQuestToggle, GlobalQuestToggleParent);
                _globalQuestElements.Add(globalQuestDivider);
                globalQuestDivider.gameObject.SetActive(true);
            }
            Refresh();
        }

        /// <summary>
        /// Shows the quests panel; the overlay event is told first.
        /// </summary>
        public void Open()
        {
            OnOpenOverlayPriorityPanel.Raise(false);
            gameObject.SetActive(true);
            Refresh();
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

            // Bounded by both counts, so a refresh that runs before Start has no rows to update.
            for (int i = 0; i < _UIElements.Count && i < save.QuestsState.Count; i++)
            {
                _UIElements[i].Refresh(i, save.QuestsState[i]);
            }

            // The global quest: the quests claimed toward its goal, a toggle done for each of the
            // last ones it needs, its reward, and its claim dock once it is reached. Past the last
            // global quest there is nothing to claim.
            var globalQuests = QuestsManager.Instance.Config.GlobalQuests;
            bool left = save.GlobalQuestIndex < globalQuests.Length;
            // Past the last global quest, the goal equals progress, so the text reads, for
            // example, 9/9.
            float goal = left ? globalQuests[save.GlobalQuestIndex].Goal : save.GlobalQuestProgress;
            GlobalQuestDesc.text = save.GlobalQuestProgress + "/" + goal;
            // Shows the same index + GlobalReward amount that ClaimGlobalQuest pays.
            GlobalQuestReward.text = (save.GlobalQuestIndex + QuestsManager.Instance.Config.GlobalReward).ToString();
            for (int i = 0; i < _globalQuestElements.Count; i++)
                _globalQuestElements[i].sprite = save.GlobalQuestProgress > goal - _globalQuestElements.Count + i ? DoneSprite : UndoneSprite;
            GlobalQuestClaimDock.SetActive(left && save.GlobalQuestProgress >= goal);
            GlobalQuestDefaultDock.SetActive(!GlobalQuestClaimDock.activeSelf);
        }

        public void ClaimGlobalReward()
        {
            QuestsManager.Instance.ClaimGlobalQuest();
            Refresh();
        }

        public void ShowReward(int amount)
        {
            // Resets the coin spawn point before each reward.
            CoinParent.anchoredPosition = new Vector2(-120, 160);

            SoundManager.PlayFX("SFX_Coin");

            // Plays the dock swap only when both docks carry a DisappearAnimation.
            if (GlobalQuestClaimDock.TryGetComponent(out DisappearAnimation claimDockAnimation) && GlobalQuestDefaultDock.TryGetComponent(out DisappearAnimation defaultDockAnimation))
            {
                var sequence = DOTween.Sequence();
                sequence.InsertCallback(0.1f, claimDockAnimation.Appear);
                sequence.InsertCallback(0.1f, defaultDockAnimation.Disappear);
            }

            // Delays the refresh 0.5 s, until the dock animation has started.
            Invoke(nameof(Refresh), 0.5f);
            RectTransform rt = CoinDestination;
            var moveUp = rt.anchoredPosition;
            // Raises the coin target 100 units for the flight. At 1.7 s, y drops back by 100 and x
            // is set to 0.
            moveUp.y += 100;
            rt.anchoredPosition = moveUp;
            var coinSequence = DOTween.Sequence();
            coinSequence
                .InsertCallback(0.2f, () => SoundManager.PlayFX("SFX_Coin_Collect"))
                .InsertCallback(0.2f, () => RewardManager.SpawnUICoins(CoinParent, rt, CoinParent, null, false, false, amount))
                .InsertCallback(1.7f, () => rt.anchoredPosition = new Vector2(0f, rt.anchoredPosition.y - 100f));
        }

        /// <summary>
        /// Only acts when no quest is claimable: the panel stays open while the global quest can be
        /// claimed, else it closes if the settings say so.
        /// </summary>
        public void ValidateQuests()
        {
            if (!QuestsManager.Instance.HasQuestToClaim())
            {
                var globalIndex = QuestsManager.Instance.CurrentSave.GlobalQuestIndex;
                var globalQuestValidated = globalIndex < QuestsManager.Instance.Config.GlobalQuests.Length &&
                    QuestsManager.Instance.CurrentSave.GlobalQuestProgress >= QuestsManager.Instance.Config.GlobalQuests[globalIndex].Goal;

                if (globalQuestValidated)
                {
                    OnOpenOverlayPriorityPanel.Raise(false);
                    gameObject.SetActive(true);
                    Refresh();
                }
                else
                {
                    // Raises the event with the close setting and deactivates the panel when that
                    // setting is on.
                    OnOpenOverlayPriorityPanel.Raise(QuestsManager.Instance.Config.CloseQuestPanelAfterFinish);
                    gameObject.SetActive(!QuestsManager.Instance.Config.CloseQuestPanelAfterFinish);
                    Refresh();
                }
            }
        }
    }
}
