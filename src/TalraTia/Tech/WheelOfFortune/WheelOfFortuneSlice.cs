/*
 * Builds one slice of a wheel of fortune. It sizes a radial fill to the slice's share of the
 * circle, alternates colors by index, and takes its label and icon from the candidate's reward. It
 * also records the arc the slice covers. Init must run first, because it stores the Visual that
 * the overlay methods read later. The overlay can be set to a fixed opacity with
 * SwitchOverlayState, or run through a coroutine. That coroutine fades the overlay up while
 * OnFocus holds, then back to zero, then ends.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech.Items;
using TalraTia.Tech.RVModules;

namespace TalraTia.Tech.WheelOfFortune
{
    public class WheelOfFortuneSlice : MonoBehaviour
    {
        #region Inspector

        [SerializeField] private Image image;

        [SerializeField] private Image imageOverlay;

        /// <summary>
        /// InitTransform overwrites this from the visual data, so the Inspector value only lasts
        /// until Init.
        /// </summary>
        [SerializeField, Range(0f, 1f)] private float opacityOverlay;

        [SerializeField] private Image rewardIcon;
        [SerializeField] private TextMeshProUGUI label;
        /// <summary>
        /// Divides the radius: with a radius of 400 and an offset of 4, the icon sits at y = 100.
        /// </summary>
        [SerializeField] private float offsetIcon;

        #endregion

        public Candidate Candidate { get; private set; }

        /// <summary>
        /// Set only when the parent has a RectTransform. MinAngle is not wrapped, but the others
        /// are taken modulo 360.
        /// </summary>
        public float MedianAngle { get; private set; }
        public float MinAngle { get; private set; }
        public float MaxAngle { get; private set; }

        private WheelOfFortuneVisualData Visual;

        #region FadeInOut

        /// <summary>
        /// Kept so that a new fade can stop the one already running.
        /// </summary>
        private Coroutine FadeInOutCoroutine;

        /// <summary>
        /// While true, the fade first rises toward opacityOverlay; reaching it clears the flag.
        /// </summary>
        private bool OnFocus;

        #endregion

        /// <summary>
        /// InitTransform runs before InitContent because it sets the fallback sprite, which
        /// InitContent may then replace with the item's icon.
        /// </summary>
        public void Init(Candidate _candidate, float _pieAmount, int _startingDegree, WheelOfFortuneVisualData _visual, int _index)
        {
            Candidate = _candidate;
            Visual = _visual;

            InitTransform(_pieAmount, _startingDegree, _visual, _index);

            InitContent(_candidate);
        }

        /// <summary>
        /// _pieAmount is the slice's fraction of the full circle, used directly as the fill amount.
        /// </summary>
        public void InitTransform(float _pieAmount, int _startingDegree, WheelOfFortuneVisualData _visual, int _index)
        {
            image.fillMethod = Image.FillMethod.Radial360;
            image.fillAmount = _pieAmount;

            imageOverlay.fillMethod = Image.FillMethod.Radial360;
            imageOverlay.fillAmount = _pieAmount;

            ResetOverlay();
            opacityOverlay = _visual.OpacityOverlay;

            label.font = _visual.Font;
            label.color = _visual.ColorLabel;

            // Even indices get ColorOne and odd indices ColorTwo, so consecutive slices alternate.
            if (_index % 2 == 0) image.color = _visual.ColorOne;
            else image.color = _visual.ColorTwo;

            rewardIcon.sprite = _visual.SpriteFallback;
            rewardIcon.preserveAspect = true;


            // Alpha 0 keeps the overlay invisible until it is switched on or faded in.
            imageOverlay.color = new Color(_visual.ColorOverlay.r, _visual.ColorOverlay.g, _visual.ColorOverlay.b, 0F);

            RectTransform parentRect = transform.parent.GetComponent<RectTransform>();

            // Without a parent RectTransform, the icon position and the three angles keep their
            // previous values.
            if (parentRect == null) return;

            float radius = Mathf.Max(parentRect.rect.width, parentRect.rect.height);

            (rewardIcon.transform as RectTransform).localPosition = new Vector3(0, radius / offsetIcon, 0);

            MinAngle = _startingDegree;
            // With a start of 300 and a share of 0.25: MaxAngle = 390 % 360 = 30, and MedianAngle
            // = 345. A slice that wraps past 0 therefore has MaxAngle below MinAngle.
            MaxAngle = (_startingDegree + (_pieAmount * 360)) % 360;
            MedianAngle = (_startingDegree + (_pieAmount * 360) / 2) % 360;
        }

        private void InitContent(Candidate _candidate)
        {
            // Matches on the type's name. Any other type keeps the fallback sprite and leaves the
            // label untouched.
            switch (_candidate.reward.GetType().Name)
            {
                case "WorldInteractableTeleportInformation":
                    label.text = Utils.ExtractRewardName(_candidate.reward);
                    break;
                case "WorldInteractableRewardBlockCreatedInformation":
                    label.text = Utils.ExtractRewardName(_candidate.reward);
                    break;
                case "WorldInteractableRewardChestCreatedInformation":
                    label.text = Utils.ExtractRewardName(_candidate.reward);
                    break;
                // Matches a type named Reward; the reward is then read as an Item for its name and
                // icon.
                case nameof(Reward):
                    Item Item = _candidate.reward;
                    label.text = Item.itemName;

                    // Icon priority is the item's icon, then the fallback sprite.
                    if (Item.icon != null)
                    {
                        rewardIcon.sprite = Item.icon;
                    }

                    break;
                case "WorldInteractableTeleport":
                    label.text = Utils.ExtractRewardName(_candidate.reward);
                    break;
                case "ItemChest":
                    label.text = Utils.ExtractRewardName(_candidate.reward);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Puts the transform radius/3 above the local origin, then swings it around a point radius
        /// below the parent. The angle is half the slice's span plus _offset, so 0 to 90 gives 45 +
        /// _offset.
        /// </summary>
        private void UpdateTransformPositionOnSlice(Transform _transform, float _offset = 0f)
        {
            RectTransform parentRect = transform.parent.GetComponent<RectTransform>();
            float radius = parentRect == null ? 0f : Mathf.Max(parentRect.rect.width, parentRect.rect.height);

            _transform.localPosition = Vector3.zero;
            _transform.localPosition += new Vector3(0, radius / 3, 0);

            _transform.RotateAround(_transform.parent.transform.position + new Vector3(0f, -radius, 0f),
                Vector3.forward, (MaxAngle - MinAngle) / 2 + _offset);
        }

        #region OnBonusTime For Freak Out

        public void SwitchOverlayState(bool _state)
        {
            // Sets the alpha directly but does not activate the overlay object, which ResetOverlay
            // may have hidden.
            imageOverlay.color = new Color(Visual.ColorOverlay.r, Visual.ColorOverlay.g, Visual.ColorOverlay.b, _state ? opacityOverlay : 0F);

            // Switching off also clears OnFocus, so a running fade heads straight to zero.
            if (_state == false) OnFocus = _state;
        }

        private void ResetOverlay() => imageOverlay.gameObject.SetActive(false);

        #endregion

        public void StartFadeInOut()
        {
            if (FadeInOutCoroutine != null)
            {
                StopCoroutine(FadeInOutCoroutine);
            }

            // The overlay is hidden here and shown again when the coroutine starts.
            ResetOverlay();

            FadeInOutCoroutine = StartCoroutine(FadeInOut());
        }

        private IEnumerator FadeInOut()
        {
            bool NotCompleted = true;
            imageOverlay.gameObject.SetActive(true);

            while (NotCompleted)
            {
                if (OnFocus)
                {
                    // MoveTowards with Time.deltaTime moves alpha at 1 per second: 0 to 0.5 takes
                    // about half a second.
                    imageOverlay.color = new Color(Visual.ColorOverlay.r, Visual.ColorOverlay.g, Visual.ColorOverlay.b, Mathf.MoveTowards(imageOverlay.color.a, opacityOverlay, Time.deltaTime));

                    // Exact equality holds because MoveTowards returns the target itself once it
                    // is within one step.
                    if (imageOverlay.color.a == opacityOverlay) OnFocus = false;
                }

                // Not an else, so fading down starts in the same frame that focus ends.
                if (!OnFocus)
                {
                    imageOverlay.color = new Color(Visual.ColorOverlay.r, Visual.ColorOverlay.g, Visual.ColorOverlay.b, Mathf.MoveTowards(imageOverlay.color.a, 0, Time.deltaTime));

                    // The coroutine stops at alpha 0 but leaves the overlay object active.
                    if (imageOverlay.color.a == 0f) NotCompleted = false;
                }

                yield return null;
            }
        }
    }
}
