/*
 * Drives a progress gauge whose fill shows the steps left in a level, and keeps a row of stars in
 * step with the progress toward the next star. Settings come from a shared settings singleton each
 * time they are read. Awake writes the step text, Init punch-scales the icons and subtracts the
 * level's steps, and Start's Setup fills the backgrounds, hides the star holders and styles the
 * bar. Each change to currentStep tweens the fill to 1 minus currentStep/steps and then calls
 * CheckStars, which forces the star row to a matching value. At the level's end, stars are added
 * on success or removed on failure.
 */
using System;
using TalroDor.Internal.Settings;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;

namespace TalroDor.Internal.UI
{
    public class FillImageWithIcon : UIProgression
    {
        [SerializeField] private Image[] imagesOutline;
        [SerializeField] private Image[] imageBack;
        [SerializeField] private TextMeshProUGUI textProgression;
        [SerializeField] private Image icon;

        [SerializeField] private Image iconBonus;
        [SerializeField] private Transform iconParent;
        [SerializeField] private Transform iconParentShadow;

        [SerializeField] private GameObject[] iconToShowOrNot;

        public StarsPanel starsPanel;

        public Image fillImage;
        [SerializeField] private StarFillIconParent[] starParents;

        private ProgressBarIconSettings settings => Settings.UI.MenuManagerSettings.instance.progressBarIconSettings;

        [SerializeField] private GlobalBool forceFillImageProgressionToOneWhenSuccess;

        /// <summary>
        /// The gauge's back and its shadow, full once completed.
        /// </summary>
        [SerializeField] private Image backgroundImage;
        [SerializeField] private Image imageBackShadow;

        /// <summary>
        /// Copied from the settings at Init and Setup.
        /// </summary>
        private bool isReverse;
        private int loopCount;

        private bool isPulsed;

        /// <summary>
        /// Read when stars are added or removed at the level's end; nothing sets it, so it is 0.
        /// </summary>
        private int tempInt;

        private void Awake()
        {
            UpdateText();
        }

        private void UpdateText()
        {
            // Uses whatever steps holds when Awake runs, shown as "/N" followed by the settings'
            // missing text.
            textProgression.text = String.Format("/{0} {1}", steps, settings.missing);
        }

        public override void Init(int currentLevel, int steps)
        {
            isReverse = settings.isReverse;

            base.Init(currentLevel, steps);

            currentProgressionInt = 0;

            // The shadow's punch starts 0.1s after the main icon's punch has had time to finish.
            DOScale(iconParent);
            DOVirtual.DelayedCall(settings.punchScaleDuration + 0.1f, () => { DOScale(iconParentShadow); });


            // The whole step count is subtracted in one call, so the fill tween and both
            // CheckStars calls run as for any other decrement.
            DecrementProgression(steps);
            CheckStars();
        }

        private void DOScale(Transform t)
        {
            if (t == null)
            {
                return;
            }

            // The scale jumps to the multiplier first, then eases to punchScale, so every call
            // replays the same punch.
            t.localScale = Vector3.one * settings.scaleMultiplier;
            t.DOScale(settings.punchScale, settings.punchScaleDuration)
                .SetEase(settings.punchScaleAnim);
        }

        public override void ForceProgression(int currentProgressionInt)
        {
            currentProgressionInt = currentProgressionInt > steps ? steps : currentProgressionInt;

            var progression = (float)currentProgressionInt / steps;

            fillImage.fillAmount = 1f - progression;

            // Shows the remaining steps minus one: with steps 4 and a progression of 1, that is 4
            // * 0.75 = 3, shown as "2".
            textProgression.text = ((int)(steps * (1 - progression)) - 1).ToString();
        }

        public override void DecrementProgression(float amount)
        {
            // Flooring means 2.9 subtracts 2, and -0.5 subtracts -1, which adds a step.
            DecrementProgression(Mathf.FloorToInt(amount));
        }

        public override void DecrementProgression(int amount)
        {
            currentStep -= amount;
            currentProgressionInt += amount;

            // With currentStep 5 of 10 the fill tweens to 0.5; CheckStars runs at once and again
            // when the 0.3s tween ends.
            fillImage.DOFillAmount(1 - (float)currentStep / steps, 0.3f).OnComplete(CheckStars);

            CheckStars();
        }

        public override void Increment()
        {
            currentStep++;

            currentProgressionInt++;

            fillImage.DOFillAmount(1 - (float)currentStep / steps, 0.3f).OnComplete(CheckStars);
        }


        private void CheckStars()
        {
            // Passes the steps left to the next star boundary: with stepsForAStar 3 and
            // currentStep 7, 3 - 1 = 2 fills the first two stars. C# % keeps the sign, so
            // currentStep -1 gives 3 - (-1) = 4.
            starsPanel.DO_FORCE_STAR_VALUE_EVENT(settings.stepsForAStar - (currentStep % settings.stepsForAStar));
        }

        public void SetCompleted()
        {
            backgroundImage.fillAmount = imageBackShadow.fillAmount = 1f;

            foreach (var starFillImageParent in starParents)
            {
                starFillImageParent.Hide();
            }
        }

        private void Start()
        {
            Setup();
        }

        public override void Setup()
        {
            loopCount = settings.loop;

            SetCompleted();

            // Uses the same tween as the step changes, so Setup leaves the bar matching
            // currentStep.
            fillImage.DOFillAmount(1 - (float)currentStep / steps, 0.3f).OnComplete(CheckStars);
            isPulsed = true;

            icon.sprite = settings.spriteBarIcon;


            textProgression.font = settings.progressionFont;


            foreach (var image in imageBack)
            {
                image.color = settings.backgroundColor;
            }

            foreach (var image in imagesOutline)
            {
                image.color = settings.outlineColor;
            }
        }

        public override void OnLevelCompleted(int level, bool success, int score)
        {
            starsPanel.Hide();
            
            if (success)
            {
                if (forceFillImageProgressionToOneWhenSuccess.value)
                {
                    // When the global flag is set, the bar simply fills and no stars are added.
                    fillImage.DOFillAmount(1, 0.3f);
                }
                else
                {
                    if (level % settings.stepsForAStar != 0)
                    {
                        // tempInt is divided as an integer, then half a star is added; with
                        // tempInt 0 and stepsForAStar 3 this is 0.5, so AddStars lights no whole
                        // star and one half through Add1Half.
                        var starsAdd = (tempInt / settings.stepsForAStar) + 0.5f;
                        if (starsAdd % 1 > 0)
                        {
                            starsPanel.DO_ADD_STARS_EVENT(starsAdd);
                        }
                        else
                            starsPanel.Add1Half();
                    }
                }
            }
            else
            {
                // With stepsForAStar 3, level 4 gives 2 - 1 = 1 and level 5 gives 0 - 2 = -2;
                // either nonzero value removes stars.
                var starsRemove = ((level + 1) % settings.stepsForAStar) - level % settings.stepsForAStar;

                if (starsRemove!=0)
                {
                    starsPanel.RemoveStars(tempInt / settings.stepsForAStar + 0.5f);
                }
            }
        }

        public override void DOSetupForBonusLevel()
        {
            // A bonus level puts the bar at its end point and shows the star holders, where
            // SetCompleted hides them.
            currentStep = steps;
            imageBackShadow.fillAmount = backgroundImage.fillAmount = 1f;
            DOScale(iconParent);
            DOVirtual.DelayedCall(settings.punchScaleDuration + 0.1f, () => { DOScale(iconParentShadow); });

            iconBonus.sprite = settings.bonusIcon;

            foreach (var objectToShowOrNot in iconToShowOrNot)
            {
                objectToShowOrNot.SetActive(false);
            }

            foreach (var starFillImageParent in starParents)
            {
                starFillImageParent.Show();
            }

            foreach (var image in imagesOutline)
            {
                image.color = settings.bonusOutlineColor;
            }
        }
    }
}
