/*
 * Runs the bar and labels that show the steps left before a bonus level, together with a floating
 * plus-one hint. Awake collects the bar elements from containerBar's children and publishes the
 * component through the static instance. UIGridManager uses that instance: it calls
 * HideGridStepProgressionContainer from its OnGameHasStarted, and it calls AnimPlusOneHint with a
 * callback that calls Setup. Setup reads UIGridManager.instance and CurrentLevel.instance to write
 * the level reached after totalSteps steps into the last bar element, and near the grid's end it
 * switches the banner to the boss texts from GridBonusSettings. Init sets totalSteps and the
 * labels, and OnLevelCompleted refreshes them after each level.
 */
using TalroDor.Internal.Settings;
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class UiGridStepToBonus : AAMonoBehaviour
    {
        /// <summary>
        /// Built on each read from the settings texts around the one-based grid step: at step 4 the
        /// number shown is 5.
        /// </summary>
        public string bandeauBonustext => settings.bossLevelBandeauTextPre + " " + (UIGridManager.instance.currentProgressionInt + 1) + " " + settings.bossLevelBandeauTextPost;
        public GameObject GRID;
        private int freqGift;
        /// <summary>
        /// Set in Awake; UIGridManager reaches this bar only through it.
        /// </summary>
        public static UiGridStepToBonus instance;
        public bool isGiftLevel;
        [SerializeField] private Transform containerBar;
        /// <summary>
        /// Steps per bonus cycle. Init writes it, Setup adds it to the level number, and
        /// UIGridManager takes the step modulo it.
        /// </summary>
        public GlobalInt totalSteps;
        public GlobalInt currentStep;
        public TextMeshProUGUI textLevel;
        public TextMeshProUGUI textScore;
        public TextMeshProUGUI plusOneHint;
        public GameObject plusOneHintContainer;
        public Image plusOneHintGiftIcon;

        private GridBonusSettings settings => GridBonusSettings.instance;

        /// <summary>
        /// Filled in Awake from containerBar's children; Setup writes only the last entry.
        /// </summary>
        public List<UIGridStepToBonusElement> list;

        [SerializeField] private List<GameObject> dotSteps;

        private int count;

        public TextMeshProUGUI textBonusBefore;
        public TextMeshProUGUI textBonus;

        public Image imageIconBeforeBossLevel;
        public Image imageIconBossLevel;

        private void Awake()
        {
            instance = this;
            if (list == null) list = new List<UIGridStepToBonusElement>();
            // Every child is deactivated. Only children carrying a UIGridStepToBonusElement are
            // appended, after any serialized entries.
            for (int i = 0; i < containerBar.childCount; i++)
            {
                GameObject child = containerBar.GetChild(i).gameObject;
                child.SetActive(false);
                UIGridStepToBonusElement g = child.GetComponent<UIGridStepToBonusElement>();
                if (g != null) list.Add(g);
            }
        }

        private void Start()
        {
        }

        public void AnimPlusOneHint(System.Action callback)
        {
            // An instant fade to zero first. When it completes, the hint shows, the callback runs,
            // and after 1 s the container moves to world position (10, 50, 0) over 2 s. At 0.37 s
            // into that move, the container rises to anchored y 100 and the text fades out over 1
            // s. The callback is invoked directly, so it must not be null.
            RectTransform t = plusOneHintContainer.GetComponent<RectTransform>();
            // Earlier tweens on the container are killed and it snaps back to y 0, so a repeated
            // call starts from the same place.
            t.DOKill();
            t.DOAnchorPosY(0, 0);

            TweenCallback a = delegate
            {
                t.DOAnchorPosY(100, 1.5f).SetEase(Ease.InCubic);
                plusOneHint.DOFade(0, 1f).SetEase(Ease.InCubic);
            };

            TweenCallback b = delegate
            {
                Sequence s = DOTween.Sequence();
                s.Append(t.DOMove(new Vector3(10, 50, 0), 2f).SetEase(Ease.OutCubic));
                s.InsertCallback(0.37f, a);
            };

            TweenCallback c = delegate
            {
                // Removes any fade still running on the text before the text is shown fully.
                DOTween.Kill(plusOneHint);
                plusOneHint.DOFade(1, 0);
                callback();
                Sequence s = DOTween.Sequence();
                s.InsertCallback(1f, b);
            };

            plusOneHint.DOFade(0, 0).OnComplete(c);
        }

        public void OnGameManagerStarted()
        {
            textScore.DOText("Score " + Score.value.ToString(), 1.5f, scrambleMode: ScrambleMode.Numerals);
        }

        public void SetIconBefore(Sprite s)
        {
            imageIconBeforeBossLevel.sprite = s;
        }

        public void SetTextBefore(string text)
        {
            textBonusBefore.text = text;
        }

        public void SetIcon(Sprite s)
        {
            imageIconBossLevel.sprite = s;
        }

        public void SetTextBossLevel(string text)
        {
            textBonus.text = text;
        }

        public void Setup()
        {
            // The last bar element shows the level reached after totalSteps: currentLevel
            // 12 with 5 steps shows 17. With 20 grid elements, steps 14 and 15 show 18 instead,
            // and step 15 also switches the banner to the boss text. An element with no text is
            // logged and left alone.
            int bossStep = 5;
            // The list must hold at least one element, since the last one is indexed without a
            // check.
            if (list[list.Count - 1].textBonus != null)
            {
                list[list.Count - 1].textBonus.text = (CurrentLevel.instance.currentLevel + totalSteps.value).ToString();
            }
            else Debug.LogError("Challenge levels Set" + list[list.Count - 1].name);

            if (list[list.Count - 1].textBonus != null && UIGridManager.instance.currentProgressionInt == UIGridManager.instance.gridProgressionElements.Count - (bossStep + 1))
            {
                list[list.Count - 1].textBonus.text = (CurrentLevel.instance.currentLevel + totalSteps.value + 1).ToString();
            }
            if (UIGridManager.instance.currentProgressionInt == UIGridManager.instance.gridProgressionElements.Count - (bossStep))
            {
                if (list[list.Count - 1].textBonus != null)
                    list[list.Count - 1].textBonus.text = (CurrentLevel.instance.currentLevel + totalSteps.value + 1).ToString();
                // The banner takes a fixed colour and the settings texts in upper case. The icons
                // are replaced and resized to their sprites only when the settings provide them.
                textBonus.color = new Color32(255, 0, 115, 255);
                textBonus.text = settings.bossLevelBandeauTextPost.ToUpper();
                textBonusBefore.text = settings.bossLevelBandeauTextPre.ToUpper();
                imageIconBeforeBossLevel.DOFade(1, 0);
                imageIconBossLevel.DOFade(1, 0);

                if (settings.icon != null)
                {
                    imageIconBossLevel.sprite = settings.icon;
                    imageIconBossLevel.SetNativeSize();
                }
                if (settings.iconBefore != null)
                {
                    imageIconBeforeBossLevel.sprite = settings.iconBefore;
                    imageIconBeforeBossLevel.SetNativeSize();
                }
            }
        }

        public void ShowGridStepProgressionContainer()
        {
            // Show scales the bar up over 0.5 s; Hide collapses it at once.
            containerBar.GetComponent<RectTransform>().DOScale(1, 0.5f);
        }

        public void HideGridStepProgressionContainer()
        {
            containerBar.GetComponent<RectTransform>().DOScale(0, 0f);
        }

        public void ShowTextlevel()
        {
            // Killing running scale tweens first keeps a pending show from undoing a hide, and a
            // pending hide from undoing a show.
            textScore.transform.DOKill();
            textScore.transform.DOScale(1, 0.5f);
        }

        public void HideTextLevel()
        {
            textScore.transform.DOKill();
            textScore.transform.DOScale(0, 0f);
        }

        public void OnGameHasStarted(bool gameHasStarted)
        {
            if (!gameHasStarted)
            {
                HideTextLevel();
            }
            else
            {
                ShowTextlevel();
            }
        }

        public void Init(int currentLevel, int steps = 0)
        {
            // The label is one-based and comes from CurrentLevel.instance: level 0 shows Level 1.
            textLevel.DOText("Level " + (CurrentLevel.instance.currentLevel + 1).ToString(), 1f, scrambleMode: ScrambleMode.Numerals);
            // A steps value of 0 falls back to 5 steps per cycle.
            if (steps != 0) totalSteps.value = steps;
            else totalSteps.value = 5;

            // Without a score label, only the level label and the step count are set.
            if (textScore == null) return;

            textScore.DOText("Score " + Score.value.ToString(), 1.5f, scrambleMode: ScrambleMode.Numerals);
        }

        public void OnLevelCompleted(int level, bool success, int score)
        {
            // The level label refreshes on every completion; only a success updates the score and
            // moves the bar.
            textLevel.DOText("Level " + (CurrentLevel.instance.currentLevel + 1).ToString(), 1f, scrambleMode: ScrambleMode.Numerals);
            if (!success)
            {
                return;
            }

            textScore.DOText("Score " + score.ToString(), 0.5f, scrambleMode: ScrambleMode.Numerals);

            // The hint container goes back to its anchor, and the bar tweens its anchored position
            // over 1 s toward the value its localPosition holds now.
            plusOneHintContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            Vector2 target = containerBar.GetComponent<RectTransform>().localPosition;

            containerBar.GetComponent<RectTransform>().DOAnchorPos(target, 1f).SetEase(Ease.InCubic);
        }
    }

}
