using UnityEngine;
using TalroDor.Internal.Settings;

namespace TalroDor.Internal
{
	/// <summary>
	/// Both fields are private and serialized, so they are assigned in the Inspector.
	/// </summary>
	public class OldDeviceDetection : MonoBehaviour
	{
		[SerializeField]
		private GlobalBool isOldDevice;

		[SerializeField]
		private GlobalPlayerPrefsBool vibrationEnabled;

		/// <summary>
		/// The saved vibration setting is the one haptics follow; the frame rate is the device's.
		/// </summary>
		private void Awake()
		{
			HapticHelper.vibrationEnabled = vibrationEnabled.value;
			AASauceSettings.instance.SetFpsSettigns(isOldDevice.value);
		}
	}
}
