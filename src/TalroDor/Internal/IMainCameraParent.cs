/*
 * A base camera component holding the main Camera, a Beautify component, screen size and ratio
 * values and an event asset, with virtual game hooks that do nothing here, so a subclass overrides
 * only those it needs.
 */
using UnityEngine;
using DG.Tweening;
using BeautifyEffect;
using HedgehogTeam.EasyTouch;
using UnityEngine.Events;
using TalroDor.Internal.UI;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
	public class IMainCameraParent : AAMonoBehaviour
	{
		/// <summary>
		/// Protected internal, unlike the private protected fields below, so any code in this
		/// assembly can also reach it.
		/// </summary>
		[SerializeField] protected internal GlobalFloat screenRatioWidthHeight;
		[SerializeField] private protected GlobalFloat screenRatioHeightWidth;
		[SerializeField] private protected AAGameEvent OnAnimCamUpgradeUICompleted;
		[SerializeField] private protected GlobalFloat screenWidth;
		[SerializeField] private protected GlobalFloat screenHeight;
		public Beautify beautify;
		public Camera mainCamera;


		public virtual void Awake()
		{
		}

		public virtual void DOEnableDepthBufferOnCamera() { }

		#region AAMONOBEHAVIOR
		public virtual void OnGameManagerStarted() { return; }
		public virtual void OnGameHasStarted(bool isStarted) { return; }
		public virtual void OnFeverStart() { return; }
		public virtual void OnFeverEnd() { return; }
		public virtual void OnLevelCompleted(int level, bool isSucces, int score) { return; }
		public virtual void OnGameOver() { return; }
		public virtual void OnSuccess() { return; }
		public virtual void OnClickedStartButton() { return; }
		public virtual void OnClickedNextButton() { return; }
		/// <summary>
		/// OnDisable and OnDestroy are Unity messages, so Unity calls them, and any subclass
		/// override, on this component.
		/// </summary>
		public virtual void OnDisable() { return; }
		public virtual void OnDestroy() { return; }
		public virtual void OnUpgradeCompetence(string _competenceUpgraded) { return; }
		#endregion

	}


}
