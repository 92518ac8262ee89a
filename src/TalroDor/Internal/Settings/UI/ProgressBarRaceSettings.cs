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
	}
}
