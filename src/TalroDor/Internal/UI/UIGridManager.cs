/*
 * Drives a row of step cells that shows progress through a series of grid steps, plus the round
 * markers, line and labels for the current and next step. Setup pairs each on-screen cell in list
 * with the step definition at the same index in gridProgressionElements, and Init sets each cell's
 * icon, outline and scale from a level number. Increment and ForceProgression move
 * currentProgressionInt and call DOListUpdateLogic. That method recolours the cells, markers, line
 * and texts with DOTween, has UiGridStepToBonus.instance play its hint animation and refresh its
 * bar, and raises OnGridProgressionStepCompleted. On a gift step it marks every cell complete
 * through SetCompleted instead. Both lists are read by the same index, so gridProgressionElements
 * must hold at least as many entries as list.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using TalroDor.FillShikaku;

namespace TalroDor.Internal.UI
{
    public class UIGridManager : UIProgression
    {
        /// <summary>
        /// Init sets cells ahead of the current step to this scale, and DOScale shrinks finished
        /// backgrounds and outlines to it with BounceIn, over tweenDuration after tweenDelay.
        /// </summary>
        const float tweenScale = 0.25f;
        const float tweenDuration = 0.12f;
        const float tweenDelay = 0.06f;

        /// <summary>
        /// Step definitions, read by step number: type, icons, tile text and the colours used for
        /// the round markers and the line.
        /// </summary>
        [SerializeField] internal List<GridProgressionElement> gridProgressionElements;
        /// <summary>
        /// Cells shown on screen; cell i is paired with gridProgressionElements[i].
        /// </summary>
        [SerializeField] private List<GridProgressionElement> list;
        /// <summary>
        /// Raised with true at the end of every DOListUpdateLogic and from SetCompleted; nothing is
        /// raised while it is unassigned.
        /// </summary>
        public AAGameEventBool OnGridProgressionStepCompleted;

        /// <summary>
        /// The last grid to wake.
        /// </summary>
        public static UIGridManager instance;

        /// <summary>
        /// The left marker and its border take the current step's colours, and the right ones the
        /// next step's colours.
        /// </summary>
        public Image imageRoundLeft;
        public Image imageRoundLeftBorder;
        public Image imageRoundRight;
        public Image imageRoundRightBorder;
        public Image imageLineBackground;

        public TextMeshProUGUI textCurrentLevel;
        public TextMeshProUGUI textNextLevel;

        public GridLayoutGroup gridLayoutGroup;

        /// <summary>
        /// Read through MenuManagerSettings.instance on each access, so the colour properties below
        /// reflect the settings object as it is at that moment.
        /// </summary>
        private MenuManagerSettings settings => MenuManagerSettings.instance;

        private Color colorLineBackground => settings.colorLineBackground;
        private Color colorCircleStart => settings.colorCircleStart;
        private Color colorOutlineStart => settings.colorOutlineStart;
        private Color colorCircle => settings.colorCircleProgression;
        private Color colorOutline => settings.colorOutlineProgression;

        private void Awake()
        {
            instance = this;
        }

        public override void Setup()
        {
            // A missing list becomes empty, so the pairing below is skipped and Init then loops
            // over nothing.
            if (list == null) list = new List<GridProgressionElement>();


            // Move elements
            if (list.Count > 0)
            {
                // Each step definition is moved last among its siblings and scaled to zero, so it
                // stays invisible while the cells show.
                for (int i = 0; i < gridProgressionElements.Count; i++)
                {
                    gridProgressionElements[i].transform.SetAsLastSibling();
                    gridProgressionElements[i].transform.localScale = new Vector3(0, 0, 0);
                }


                for (int i = 0; i < list.Count; i++)
                {
                    GridProgressionElement g = list[i];

                    // A cell whose type differs from its step's type is only logged. Boss
                    // steps keep their own icon. Other steps take the cell's sprite and text flag,
                    // and then the cell's icon is hidden.
                    if (g.GetType() == this.gridProgressionElements[i].type)
                    {
                        if (gridProgressionElements[i].GetType() != typeof(GridProgressionElementBoss))
                        {
                            gridProgressionElements[i].SetIcon(g.imageIcon.sprite);
                            gridProgressionElements[i].displayText = g.useTextOnly;
                            g.imageIcon.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        Debug.Log("Step is not well configured HEHE");
                    }
                }
            }
        }

        public void SetColorRoundLeft(Color c)
        {
            // Only a SpriteRenderer on the same object as the Image is tinted; without one the
            // call does nothing.
            SpriteRenderer s = imageRoundLeft.GetComponent<SpriteRenderer>();
            if (s) s.color = c;
        }

        public void SetColorRoundRight(Color c)
        {
            SpriteRenderer s = imageRoundRight.GetComponent<SpriteRenderer>();
            if (s) s.color = c;
        }

        /// <summary>
        /// The bonus bar is collapsed at once, whatever the flag says.
        /// </summary>
        public override void OnGameHasStarted(bool gameHasStarted)
        {
            UiGridStepToBonus.instance.HideGridStepProgressionContainer();
        }

        public override void Init(int currentLevel, int steps = 0)
        {
            base.Init(currentLevel, steps);
            for (int i = 0; i < list.Count; i++)
            {
                GridProgressionElement g = list[i];

                // Example with currentLevel 2: cells 0 and 1 get the completed icon and a visible
                // outline, cell 2 gets the plain icon on colorCircle, and cells 3 and up get the
                // plain icon at tweenScale. The zero-duration tweens set scales without animating.
                if (i > currentLevel)
                {
                    g.GetComponent<RectTransform>().DOScale(tweenScale, 0);
                    g.SetIcon(gridProgressionElements[i].icon);
                    g.imageOutline.gameObject.SetActive(false);
                }
                else
                {
                    if (i == currentLevel)
                    {
                        g.SetIcon(gridProgressionElements[i].icon);
                        g.imageOutline.gameObject.SetActive(false);

                        g.imageBackground.color = colorCircle;
                    }
                    else
                    {
                        g.SetIcon(gridProgressionElements[i].iconCompleted);
                        g.imageOutline.gameObject.SetActive(true);
                    }

                    g.GetComponent<RectTransform>().DOScale(1, 0);
                }
            }
        }

        private void DOScale(Transform t)
        {
            // Killing first stops a shrink already running on the transform, so a repeat call
            // restarts it instead of stacking two tweens.
            t.DOKill();
            t.DOScale(tweenScale, tweenDuration).SetDelay(tweenDelay).SetEase(Ease.BounceIn);
        }

        public override void ForceProgression(int currentProgressionInt)
        {
            base.ForceProgression(currentProgressionInt);
            DOListUpdateLogic();
        }

        private void SendAnalyticsToGameAnalytics()
        {
            if (OnGridProgressionStepCompleted != null)
            {
                OnGridProgressionStepCompleted.Raise(true);
            }
        }

        /// <summary>
        /// Grid progress only moves forward: both decrement overloads leave it unchanged.
        /// </summary>
        public override void DecrementProgression(float amount)
        {

        }

        public override void DecrementProgression(int amount)
        {

        }

        public override void Increment()
        {
            Increment(true);
        }

        public override void Increment(bool isPerfect) // We customize Increment progression on Grid
        {
            // Both counters move together and are clamped to the last step. With 20 definitions,
            // step 19 goes to 20 and back to 19, and DOListUpdateLogic still redraws the final
            // state.
            currentProgression++;
            currentProgressionInt++;

            if (currentProgressionInt >= gridProgressionElements.Count)
            {
                currentProgressionInt = gridProgressionElements.Count - 1;
                currentProgression = gridProgressionElements.Count - 1;
            }

            DOListUpdateLogic();
        }

        private void DOListUpdateLogic()
        {
            // The offset is the current step minus the index of the first cell still in
            // colorCircleStart, matched by exact colour. With that cell at 2 and
            // currentProgressionInt 5, i is 3. If no cell matches, Find gives null, IndexOf gives
            // -1 and i becomes current + 1, which past the end of list takes its last cell.
            int i = currentProgressionInt - list.IndexOf(list.Find(p => p.imageBackground.color == colorCircleStart));
            // Clamped so that an offset past the end picks the last cell instead of throwing.
            GridProgressionElement lastProgression = list[Mathf.Min(i, list.Count - 1)];
            // A gift step skips the per-cell animation below and marks every cell complete at
            // once.
            if (gridProgressionElements[currentProgressionInt].GetType() == typeof(GridProgressionElementGift))
            {
                SetCompleted();
            }
            else
            {
                // The chosen cell turns colorCircle over 0.2 s, and then its background starts to
                // shrink.
                Sequence s = DOTween.Sequence();
                s.Append(lastProgression.imageBackground.DOColor(colorCircle, 0.2f));
                s.InsertCallback(0.2f, () => DOScale(lastProgression.imageBackground.transform));

                // When i is 0 no earlier cell is touched. Cells before i - 1 are set to
                // colorCircle with the plain icon and an outline at once. Cell i - 1 gets the
                // completed icon, and its outline fades in and shrinks after 0.2 s. Example: i = 3
                // sets cells 0 and 1 and animates cell 2.
                if (i != 0)
                {
                    foreach (GridProgressionElement g in list)
                    {
                        if (list.IndexOf(g) < i - 1)
                        {
                            g.imageBackground.DOColor(colorCircle, 0);
                            g.imageOutline.color = colorOutline;
                            g.imageIcon.sprite = gridProgressionElements[list.IndexOf(g)].icon;
                        }

                        if (list.IndexOf(g) == i - 1)
                        {
                            g.SetIcon(gridProgressionElements[list.IndexOf(g)].iconCompleted);
                            g.imageOutline.DOColor(colorOutline, 0.2f);

                            s.InsertCallback(0.2f, () => DOScale(g.imageOutline.transform));
                        }
                    }
                }
            }

            // On the last step the labels scramble to the congratulation texts, which fall back to
            // the literals only when a setting is null, and the next-level label takes a fixed
            // colour.
            if (currentProgressionInt >= gridProgressionElements.Count - 1)
            {
                textCurrentLevel.DOText(settings.bossCongratulations ?? "JOB DONE!", 0.2f, scrambleMode: ScrambleMode.All);
                textNextLevel.DOColor(new Color32(255, 0, 115, 255), 0);
                textNextLevel.DOText(settings.bossCongratulationsNextLevel ?? "+ 1 DOMINO!", 0.2f, scrambleMode: ScrambleMode.All);
            }
            else
            {
                // The next definition exists here, since currentProgressionInt is below Count - 1
                // in this branch.
                textCurrentLevel.DOText(gridProgressionElements[currentProgressionInt].tileText.text, 0.2f, scrambleMode: ScrambleMode.All);
                textNextLevel.DOText(gridProgressionElements[currentProgressionInt + 1].tileText.text, 0.2f, scrambleMode: ScrambleMode.All);
            }

            // Clamped so the last step points at itself: with 20 definitions, step 19 gives 19.
            int nextIndex = Mathf.Min(currentProgressionInt + 1, gridProgressionElements.Count - 1);

            imageRoundLeft.DOColor(gridProgressionElements[currentProgressionInt].colorComplete, 0.2f);
            imageRoundRight.DOColor(gridProgressionElements[nextIndex].colorUncomplete, 0.2f);
            imageRoundLeftBorder.DOColor(gridProgressionElements[currentProgressionInt].colorOutline, 0.2f);
            imageRoundRightBorder.DOColor(gridProgressionElements[nextIndex].colorOutline, 0.2f);

            // The direct assignments put the same colours in place at once, and the two setters
            // below also tint any SpriteRenderer on the round objects.
            imageRoundLeft.color = gridProgressionElements[currentProgressionInt].colorComplete;
            imageRoundRight.color = gridProgressionElements[nextIndex].colorUncomplete;
            imageRoundLeftBorder.color = gridProgressionElements[currentProgressionInt].colorOutline;
            imageRoundRightBorder.color = gridProgressionElements[nextIndex].colorOutline;


            SetColorRoundLeft(gridProgressionElements[currentProgressionInt].colorComplete);
            SetColorRoundRight(gridProgressionElements[nextIndex].colorUncomplete);

            // After 0.2 s the line fades to the previous step's outline colour, with the index
            // clamped to 0 on the first step. The sequence carries imageLineBackground as its id.
            Sequence sBis = DOTween.Sequence();
            sBis.InsertCallback(0.2f, () =>
                imageLineBackground.DOColor(gridProgressionElements[Mathf.Max(currentProgressionInt - 1, 0)].colorOutline, 0.4f))
            .SetId(imageLineBackground);

            // The callback runs only after AnimPlusOneHint has reset the plus-one text, so it
            // reads currentProgressionInt at that moment.
            if (currentProgressionInt <= list.Count - 1)
                UiGridStepToBonus.instance.AnimPlusOneHint(delegate
                {
                    // The gift step is the bonus: a hint more, and the bag bounces.
                    if (list[currentProgressionInt] is GridProgressionElementGift)
                    {
                        ButtonHint.instance.HintAmount++;
                        UIRewardPanel.instance.BagBounce();
                    }
                    UiGridStepToBonus.instance.Setup();

                    // The boss icon and banner show when the step modulo totalSteps is 5. With
                    // totalSteps 6, step 11 qualifies.
                    if (currentProgressionInt % UiGridStepToBonus.instance.totalSteps.value == 5)
                    {
                        UiGridStepToBonus.instance.imageIconBossLevel.DOFade(1, 0.5f);
                        UiGridStepToBonus.instance.SetTextBossLevel(UiGridStepToBonus.instance.bandeauBonustext);
                    }
                });

            // Raised on every redraw, on the gift path as well.
            SendAnalyticsToGameAnalytics();
        }

        /// <summary>
        /// A level won fills the next step.
        /// </summary>
        public override void OnLevelCompleted(int level, bool success, int score)
        {
            // A failed level leaves the grid as it is.
            if (success)
                Increment();
        }

        public void SetCompleted()
        {
            // Every cell is marked finished at once. The completion callback is attached per cell,
            // so the shrink pass over all cells and the event run once for each cell, and
            // DOScale's kill restarts the shrink each time.
            foreach (GridProgressionElement g in list)
            {
                g.imageBackground.color = colorCircle;
                g.imageOutline.color = colorOutline;
                g.imageIcon.sprite = gridProgressionElements[list.IndexOf(g)].iconCompleted;
                g.imageBackground.transform.DOScale(1f, 0).OnComplete(delegate
                {
                    foreach (GridProgressionElement element in list)
                    {
                        DOScale(element.imageBackground.transform);
                        element.imageOutline.transform.DOScale(1f, 0);
                    }
                    SendAnalyticsToGameAnalytics();
                });
            }
        }
    }
}
