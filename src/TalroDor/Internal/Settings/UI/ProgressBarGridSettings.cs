using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	/// <summary>
	/// No fields and an empty INIT, so only inherited data is configured.
	/// </summary>
	[CreateAssetMenu(fileName = "ProgressBarGridSettings", menuName = "AA/ProgressBarGridSettings")]
	public class ProgressBarGridSettings : SOSingleton<ProgressBarGridSettings>
	{
		public override void INIT()
		{
		}
	}
}
