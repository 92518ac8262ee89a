using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	/// <summary>
	/// The INIT override is empty, so this asset needs no setup beyond the tuning values serialized
	/// on it.
	/// </summary>
	[CreateAssetMenu(fileName = "FeverSettings", menuName = "AA/Fever Settings")]
	public class FeverSettings : SOSingleton<FeverSettings>
	{
		public override void INIT()
		{
		}

		public Sprite gradientFever;

		public Sprite feverIcon;

		public bool triggerFeverWithButton;

		public float incrementalValue;

		public float incrementalSmoothSpeed;

		[Header("Decremental speed in seconds")]
		public float decrementalSpeed;

		public float decrementalSpeedAcceleration;

		[Header("time stamp after increment, to start decrement")]
		public float timeStamp;

		[Header("in seconds")]
		public float fadeSpeed;

		public float acceptableValueToTriggerFever;

		public float giveALittleBitFeverAt0;

		public float currentValue;
	}
}
