using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	[CreateAssetMenu(fileName = "PanelSuccessSettings", menuName = "AA/PanelSuccessSettings")]
	public class PanelSuccessSettings : SOSingleton<PanelSuccessSettings>
	{
		public override void INIT()
		{
		}

		/// <summary>
		/// 0.45 and 40 apply only to new assets. Saved asset values take precedence.
		/// </summary>
		public float delay = 0.45f;

		[Header("Panel Success only")]
		public float anglePanelSuccess = 40f;

		/// <summary>
		/// Shows the rate panel every LevelCount levels completed.
		/// </summary>
		public bool UseShowPanelIfLevelMultiple5;

		public int LevelCount = 5;
	}
}
