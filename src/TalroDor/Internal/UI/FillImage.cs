/*
 * Drives a filled progress bar image and its two level labels. Init places and fills in the
 * current and next level texts, and Setup applies sprites, colours, scales and border visibility
 * from the shared progress bar settings. The ForceProgression, DecrementProgression and Increment
 * methods each change the target progression, recompute Looping, then restart a DOTween tween that
 * moves fillAmount toward the target. Looping must be set first because AnimFillImage picks the
 * tween's duration, ease and delay from it. OnLevelCompleted turns a level result into one of
 * those progression changes, plus a firework or a feedback effect.
 */
using System;
using TalroDor.Internal.Localization;
using TalroDor.Internal.Settings.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
	public class FillImage : UIProgression
	{
		/// <summary>
		/// Places the labels with the offsets for level 0 until Init supplies the real level.
		/// </summary>
		private void Start()
		{
			this.DOAnchorLevelTexts(0);
		}

		public void DOAnchorLevelTexts(int currentLevel)
		{
			string anchoredPositionX;
			if (currentLevel < 10)
			{
				anchoredPositionX = AALocalizationManager.Translate("X-35-H");
			}
			else if (currentLevel < 100)
			{
				anchoredPositionX = AALocalizationManager.Translate("X-41-H");
			}
			else if (currentLevel < 1000)
			{
				anchoredPositionX = AALocalizationManager.Translate("X-47-H");
			}
			else
			{
				anchoredPositionX = AALocalizationManager.Translate("X-54-H");
			}
			string nextLevelAnchoredPositionX;
			if (currentLevel + 1 < 10)
			{
				nextLevelAnchoredPositionX = AALocalizationManager.Translate("X-35-H");
			}
			else if (currentLevel + 1 < 100)
			{
				nextLevelAnchoredPositionX = AALocalizationManager.Translate("X-41-H");
			}
			else if (currentLevel + 1 < 1000)
			{
				nextLevelAnchoredPositionX = AALocalizationManager.Translate("X-47-H");
			}
			else
			{
				nextLevelAnchoredPositionX = AALocalizationManager.Translate("X-54-H");
			}
			AAExtensions.SetAnchoredPositionX(this.textCurrentLevel.GetComponent<RectTransform>(), (float)Convert.ToDouble(anchoredPositionX));
			AAExtensions.SetAnchoredPositionX(this.textNextLevel.GetComponent<RectTransform>(), (float)Convert.ToDouble(nextLevelAnchoredPositionX));
		}

		/// <summary>
		/// Positions the labels before writing their text, then passes the level and steps to the
		/// base Init last. The next label shows currentLevel + 1, so 41 gives 41 and 42.
		/// </summary>
		public override void Init(int currentLevel, int steps = 0)
		{
			this.DOAnchorLevelTexts(currentLevel);
			this.countBetweenLevel = this.progressBarSettings.nbLevelProgressBarDisplayed;
			this.textCurrentLevel.text = currentLevel.ToString();
			this.textNextLevel.text = (currentLevel + 1).ToString();
			base.Init(currentLevel, steps);
		}

		/// <summary>
		/// The three fill images share one sprite from the settings. A centered bar takes its
		/// round-cap border, colour, scale, text visibility and background colour from the centered
		/// settings. Otherwise the round border and both texts are hidden and the default round
		/// settings apply. The left, right and fill borders start hidden until CheckIfCompleted
		/// runs on a progression change.
		/// </summary>
		public override void Setup()
		{
			this.canvasGroup.blocksRaycasts = false;
			this.canvasGroup.interactable = false;
			this.fillImage.sprite = MenuManagerSettings.instance.progressBarSettings.fillImageSprite;
			this.imageFillWhenSuccess.sprite = MenuManagerSettings.instance.progressBarSettings.fillImageSprite;
			this.imageFillBackground.sprite = MenuManagerSettings.instance.progressBarSettings.fillImageSprite;
			Canvas.ForceUpdateCanvases();
			if (this.isCentered)
			{
				this.imageRoundBorder.enabled = MenuManagerSettings.instance.progressBarSettings.displayRoundBorderWhenCentered;
				this.imageRound.color = MenuManagerSettings.instance.progressBarSettings.colorRoundWhenCentered;
				this.imageRound.transform.localScale = Vector3.one * MenuManagerSettings.instance.progressBarSettings.scaleRoundWhenCentered;
				this.imageRoundBorder.transform.localScale = Vector3.one * MenuManagerSettings.instance.progressBarSettings.scaleRoundWhenCentered;
				bool displayTexts = MenuManagerSettings.instance.progressBarSettings.displayTexts;
				this.textCurrentLevel.enabled = displayTexts;
				this.textNextLevel.enabled = displayTexts;
				this.fillBackground.color = MenuManagerSettings.instance.progressBarSettings.colorFillBackground;
			}
			else
			{
				this.imageRoundBorder.enabled = false;
				this.imageRound.color = MenuManagerSettings.instance.progressBarSettings.colorRoundDefault;
				this.imageRound.transform.localScale = Vector3.one * MenuManagerSettings.instance.progressBarSettings.scaleRoundDefault;
				this.imageRoundBorder.transform.localScale = Vector3.one * MenuManagerSettings.instance.progressBarSettings.scaleRoundDefault;
				this.textCurrentLevel.enabled = false;
				this.textNextLevel.enabled = false;
				this.fillBackground.color = MenuManagerSettings.instance.progressBarSettings.colorFillBackgroundWhenFilled;
			}
			// Must run after fillBackground.color is set in the branch above, because
			// SetColorSuccess copies that colour to the background images when colorFills is on.
			this.SetColorSuccess();
			this.imageRoundLeftBorder.enabled = false;
			this.imageRoundRightBorder.enabled = false;
			this.imageFillBorder.enabled = false;
			// fillImage needs its own Canvas component. Sorting order 1 draws it above canvases
			// left at the default order 0.
			this.fillImage.GetComponent<Canvas>().sortingOrder = 1;
		}

		public override void ForceProgression(int currentProgressionInt)
		{
			this.ForceProgression((float)currentProgressionInt);
		}

		/// <summary>
		/// Sets the target and the tweened value together. Kill(true) then completes any running
		/// tween, whose setter writes that tween's own end value to _currentProgression and
		/// fillAmount. AnimFillImage then tweens from there to the new target.
		/// </summary>
		public override void ForceProgression(float currentProgression)
		{
			this.currentProgression = currentProgression;
			this._currentProgression = this.currentProgression;
			this.Looping = (this.isCentered && 1 <= this.currentProgression);
			this.tweenFillImage.Kill(true);
			this.AnimFillImage();
		}

		public override void DecrementProgression(int amount)
		{
			// Lowering a centered bar below 1 turns Looping off, so the next tween uses the short
			// eased animation.
			this.DecrementProgression((float)amount);
		}

		public override void DecrementProgression(float amount)
		{
			this.currentProgression -= amount;
			this.Looping = (this.isCentered && 1 <= this.currentProgression);
			this.tweenFillImage.Kill(true);
			this.AnimFillImage();
		}

		public override void Increment()
		{
			// Uses the step size from the settings.
			this.Increment(MenuManagerSettings.instance.progressBarSettings.increment);
		}

		/// <summary>
		/// Adds to the target, not to the value shown. Kill(true) snaps the bar to the previous
		/// tween's end, so the new tween starts from there. For example, a centered bar at 0.8 plus
		/// 0.3 reaches 1.1, which turns Looping on, so the bar runs linearly for 1 second.
		/// </summary>
		public override void Increment(float pourcentToAdd)
		{
			this.currentProgression += pourcentToAdd;
			this.Looping = (this.isCentered && 1 <= this.currentProgression);
			this.tweenFillImage.Kill(true);
			this.AnimFillImage();
		}

		/// <summary>
		/// Shows the bar and updates the border images for the new target, then tweens
		/// _currentProgression to currentProgression, copying each step into fillAmount. Looping
		/// gives a 1 s linear tween with no delay. Otherwise the tween lasts 0.45 s on the
		/// settings' debounce curve after a 0.05 s delay. Unity clamps fillAmount to 0..1, so a
		/// target above 1 shows as full. The tween is stored so that the next change can complete
		/// it.
		/// </summary>
		private void AnimFillImage()
		{
			this.canvasGroup.alpha = 1f;
			this.CheckIfCompleted();
			this.tweenFillImage = DOTween.To(() => this._currentProgression, delegate(float x)
			{
				this._currentProgression = x;
				this.fillImage.fillAmount = x;
			}, this.currentProgression, this.Looping ? 1f : 0.45f).SetEase(this.Looping ? Ease.Linear : MenuManagerSettings.instance.debounceAnimCurve).SetDelay(this.Looping ? 0f : 0.05f);
		}

		/// <summary>
		/// The borders follow the target, not the value shown: at 0.5 only the right border shows,
		/// at 1.5 both show, and at 2.2 only the left shows. With displayRoundBorder off, both stay
		/// hidden. The fill border follows displayFillBorder alone.
		/// </summary>
		private void CheckIfCompleted()
		{
			this.imageRoundLeftBorder.enabled = (this.progressBarSettings.displayRoundBorder && 1f <= this.currentProgression);
			this.imageRoundRightBorder.enabled = (this.progressBarSettings.displayRoundBorder && this.currentProgression < 2f);
			this.imageFillBorder.enabled = this.progressBarSettings.displayFillBorder;
		}

		/// <summary>
		/// On success, centering decides which blink flag and which extra amount apply. With
		/// forceFillImageProgressionToOneWhenSuccess on, the target becomes 1 plus that amount (0.2
		/// gives 1.2); otherwise the amount is added to the current target. On failure the target
		/// is reset to 0 or lowered by levelProgress, and the fail feedback plays in both cases.
		/// </summary>
		public override void OnLevelCompleted(int level, bool success, int score)
		{
			bool forceToOne = this.forceFillImageProgressionToOneWhenSuccess.value;
			this.SetColorSuccess();
			if (success)
			{
				bool blink;
				if (isCentered)
				{
					blink = this.progressBarSettings.blinkWhenCenteredAndCompletedOnSuccess;
					if (forceToOne)
					{
						this.ForceProgression(1f + MenuManagerSettings.instance.progressBarSettings.blinkWhenCenteredAndCompletedFillImageProgression);
					}
					else
					{
						this.Increment(MenuManagerSettings.instance.progressBarSettings.blinkWhenCenteredAndCompletedFillImageProgression);
					}
				}
				else
				{
					blink = this.progressBarSettings.blinkWhenUncenteredAndCompleted;
					if (forceToOne)
					{
						this.ForceProgression(1f + MenuManagerSettings.instance.progressBarSettings.blinkWhenUncenteredAndCompletedFillImageProgression);
					}
					else
					{
						this.Increment(MenuManagerSettings.instance.progressBarSettings.blinkWhenUncenteredAndCompletedFillImageProgression);
					}
				}
				if (blink)
				{
					// The firework runs from the OnStart callback of a sequence that holds only a
					// 0.7 s interval.
					DOTween.Sequence().PrependInterval(0.7f).OnStart(delegate
					{
						TalroDorState.PlayFirework(MenuManagerSettings.instance.progressBarSettings.fxFireWorkOnSuccessSetting, 0f);
					});
				}
			}
			else
			{
				if (forceToOne)
				{
					this.ForceProgression(0);
				}
				else
				{
					this.DecrementProgression(MenuManagerSettings.instance.progressBarSettings.levelProgress);
				}
				TalroDorState.PlayFeedBack(MenuManagerSettings.instance.progressBarSettings.fxFireWorkOnFailSetting);
			}
		}

		/// <summary>
		/// All four source colours are read before anything is written, so the writes below cannot
		/// feed back into them. With colorFills off, every background image takes the colour
		/// element 0 had on entry, and the success image keeps its own colour. The round ends take
		/// the fill image's colour when colorRounds is on, and otherwise the success image's colour
		/// as read on entry.
		/// </summary>
		public void SetColorSuccess()
		{
			UnityEngine.Color successColor = this.imageFillWhenSuccess.color;
			UnityEngine.Color fillColor = this.fillImage.color;
			// imageFillsBackground must hold at least one element.
			UnityEngine.Color firstBackgroundColor = this.imageFillsBackground[0].color;
			UnityEngine.Color fillBackgroundColor = this.fillBackground.color;
			bool colorRounds;
			bool colorFills;
			if (this.isCentered)
			{
				colorRounds = this.progressBarSettings.colorFillImageRoundWhenCentered;
				colorFills = this.progressBarSettings.colorFillImageWhenCentered;
			}
			else
			{
				colorRounds = this.progressBarSettings.colorFillImageRoundWhenUnCentered;
				colorFills = this.progressBarSettings.colorFillImageWhenUnCentered;
			}
			if (colorRounds)
			{
				this.imageRoundLeft.color = fillColor;
				this.imageRoundRight.color = fillColor;
			}
			else
			{
				this.imageRoundLeft.color = successColor;
				this.imageRoundRight.color = successColor;
			}
			if (colorFills)
			{
				this.imageFillWhenSuccess.color = fillColor;
				foreach (Image image in this.imageFillsBackground)
				{
					image.color = fillBackgroundColor;
				}
				return;
			}
			this.imageFillWhenSuccess.color = successColor;
			foreach (Image image in this.imageFillsBackground)
			{
				image.color = firstBackgroundColor;
			}
		}

		[NonSerialized]
		public static FillImage instance;

		public Image fillImage;

		[SerializeField]
		private Image imageRoundLeft;

		[SerializeField]
		private Image imageRoundLeftBorder;

		[SerializeField]
		private Image imageRoundRight;

		[SerializeField]
		private Image imageRoundRightBorder;

		[SerializeField]
		private Image imageFillBorder;

		[SerializeField]
		private TextMeshProUGUI textCurrentLevel;

		[SerializeField]
		private TextMeshProUGUI textNextLevel;

		/// <summary>
		/// The value the fill tween animates and the value a new tween starts from; it follows
		/// fillAmount.
		/// </summary>
		private float _currentProgression;

		/// <summary>
		/// Kept so that each progression change can complete the running tween before starting its
		/// own.
		/// </summary>
		private Tween tweenFillImage;

		/// <summary>
		/// Read on each level result to choose between setting the target outright and adding to or
		/// subtracting from it.
		/// </summary>
		[SerializeField]
		private GlobalBool forceFillImageProgressionToOneWhenSuccess;

		/// <summary>
		/// A centered bar sits in the middle of the screen with the level texts beside it; it
		/// loops once its progression reaches 1.
		/// </summary>
		[SerializeField]
		private bool isCentered;

		/// <summary>
		/// Recomputed on every progression change, before AnimFillImage reads it for timing and
		/// ease.
		/// </summary>
		private bool Looping;

		/// <summary>
		/// Levels the bar spans, from the settings.
		/// </summary>
		private int countBetweenLevel;

		[SerializeField]
		private Image imageFillWhenSuccess;

		[SerializeField]
		private Image imageFillBackground;

		/// <summary>
		/// The round cap and its border.
		/// </summary>
		[SerializeField]
		private Image imageRound;

		[SerializeField]
		private Image imageRoundBorder;

		[SerializeField]
		private Image fillBackground;

		[SerializeField]
		private Image[] imageFillsBackground;

		private MenuManagerSettings settings
		{
			get
			{
				return MenuManagerSettings.instance;
			}
		}

		/// <summary>
		/// Looked up through the MenuManagerSettings singleton on every access, so that singleton
		/// must exist whenever these methods run.
		/// </summary>
		private ProgressBarSettings progressBarSettings
		{
			get
			{
				return MenuManagerSettings.instance.progressBarSettings;
			}
		}
	}
}
