using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	[CreateAssetMenu(fileName = "ProgressBarSettings", menuName = "AA/ProgressBarSettings")]
	public class ProgressBarSettings : SOSingleton<ProgressBarSettings>
	{
		public override void INIT()
		{
		}

		/// <summary>
		/// This flag is independent of the race bar's same-named flag and is false unless set.
		/// </summary>
		public bool useDotweenToAnimProgressionBar;

		/// <summary>
		/// Sprite of the bar's fill, its success fill and its background fill.
		/// </summary>
		public Sprite fillImageSprite;

		/// <summary>
		/// Share of the bar one Increment() adds, e.g. 0.1 fills it in ten steps.
		/// </summary>
		public float increment = 0.1f;

		/// <summary>
		/// Share of the bar a failed level takes back.
		/// </summary>
		public float levelProgress;

		public int nbLevelProgressBarDisplayed;

		public bool displayRoundBorderWhenCentered;
		public Color colorRoundWhenCentered = Color.white;
		public float scaleRoundWhenCentered = 1f;
		public bool displayTexts;
		public Color colorFillBackground = Color.white;
		public bool colorFillImageRoundWhenCentered;
		public bool colorFillImageWhenCentered;
		public bool blinkWhenCenteredAndCompletedOnSuccess;
		public float blinkWhenCenteredAndCompletedFillImageProgression;

		public Color colorRoundDefault = Color.white;
		public float scaleRoundDefault = 1f;
		public Color colorFillBackgroundWhenFilled = Color.white;
		public bool colorFillImageRoundWhenUnCentered;
		public bool colorFillImageWhenUnCentered;
		public bool blinkWhenUncenteredAndCompleted;
		public float blinkWhenUncenteredAndCompletedFillImageProgression;

		public bool displayRoundBorder;
		public bool displayFillBorder;

		/// <summary>
		/// Effects played on success (fireworks) and on failure; left empty, nothing plays.
		/// </summary>
		public ParticleSystem fxFireWorkOnSuccessSetting;
		public ParticleSystem fxFireWorkOnFailSetting;
	}
}
