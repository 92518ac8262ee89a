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
	}
}
