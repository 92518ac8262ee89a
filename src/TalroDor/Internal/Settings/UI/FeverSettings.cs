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

		/// <summary>
		/// Colour of the meter's fill when it is set up.
		/// </summary>
		public Color fillColor = Color.white;

		/// <summary>
		/// The meter never holds more than this; an amount above eases back down to it.
		/// </summary>
		public float maxAmount;

		/// <summary>
		/// Speed of the sine that makes the meter's text blink.
		/// </summary>
		public float feverBarBlinkSpeed;

		/// <summary>
		/// Colours of the meter's fill and frame by amount, in rising order: the first whose amount
		/// is above the meter's gives the colour.
		/// </summary>
		public AmountThreshold[] fillImageAmountThresholds = new AmountThreshold[0];

		public AmountThreshold[] frameImageAmountThresholds = new AmountThreshold[0];

		[System.Serializable]
		public class AmountThreshold
		{
			public float amount;

			public Color color = Color.white;
		}
	}
}
