using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	/// <summary>
	/// How the grid's level markers look.
	/// </summary>
	[CreateAssetMenu(fileName = "ProgressBarGridSettings", menuName = "AA/ProgressBarGridSettings")]
	public class ProgressBarGridSettings : SOSingleton<ProgressBarGridSettings>
	{
		public override void INIT()
		{
		}

		public bool displayReflect;

		public Sprite gridProgressionElementUnlockedReflectSprite;

		public Sprite gridProgressionElementLockedReflectSprite;

		/// <summary>
		/// 0 the unlocked fill, 1 the unlocked border, 2 the star, 3 the locked fill.
		/// </summary>
		public Sprite[] gridProgressionElementStars = new Sprite[4];

		public RenderMode renderMode;

		/// <summary>
		/// HTML colours, e.g. "#FFFFFF".
		/// </summary>
		public string colorLockedDefault = "#FFFFFF";

		public string colorUnlockedActivated = "#FFFFFF";

		public string colorUnlockedDefault = "#FFFFFF";
	}
}
