using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	[CreateAssetMenu(fileName = "StarPanelSettings", menuName = "AA/StarPanelSettings")]
	public class StarPanelSettings : SOSingleton<StarPanelSettings>
	{
		public override void INIT()
		{
		}

		public bool fullAtStart;

		/// <summary>
		/// Sprite fields stay null until they are assigned on the asset in the inspector.
		/// </summary>
		public Sprite imageStarEmpty;

		public Sprite imageStarFull;

		public GlobalBool showWhenGameHasStarted;
	}
}
