using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	[CreateAssetMenu(fileName = "ProgressBarRaceSettings", menuName = "AA/ProgressBarRaceSettings")]
	public class ProgressBarRaceSettings : SOSingleton<ProgressBarRaceSettings>
	{
		public override void INIT()
		{
		}

		/// <summary>
		/// This flag is independent of ProgressBarSettings' flag with the same name, and each asset
		/// must be set separately.
		/// </summary>
		public bool useDotweenToAnimProgressionBar;

		public Color colorFill = Color.white;
		public Color colorFillBack = Color.white;
		public Color colorRoundLeft = Color.white;
		public Color colorRoundRight = Color.white;
		public Color colorTextLevelLeft = Color.white;
		public Color colorTextLevelRight = Color.white;

		/// <summary>
		/// Colours of a full bar.
		/// </summary>
		public Color colorFillSuccess = Color.white;
		public Color colorRoundSuccess = Color.white;
		public Color colorTextLevelSuccess = Color.white;
		public Color colorTextLevelRightSuccess = Color.white;

		/// <summary>
		/// Seconds a challenger of the race takes from the start to the finish while a level is
		/// played.
		/// </summary>
		public float challengerLevelDuration = 30f;
	}
}
