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

		/// <summary>
		/// Where the panel sits until it is shown.
		/// </summary>
		public Vector3 panelInitialPos;

		public Vector3 charInitialScale = Vector3.one;

		/// <summary>
		/// A star pulses to starScale and back, each way over starScaleDuration (+0.1 s).
		/// </summary>
		public Vector3 starScale = Vector3.one * 1.2f;

		public float starScaleDuration = 0.3f;

		public DG.Tweening.Ease starScaleAnim = DG.Tweening.Ease.OutBack;

		/// <summary>
		/// Time the white layer takes to fill, and the yellow layer.
		/// </summary>
		public float empty_FullDuration = 0.3f;

		public float director_FullDuration = 0.3f;
	}
}
