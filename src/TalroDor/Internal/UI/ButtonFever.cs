/*
 * Drives a fever button's appearance: Start and Desactivate switch off every direct child,
 * Activate fades the canvas group in, hooks one callback onto every trigger button and plays a
 * scale and border pop-in, and OnDisable stops the tweens started on the images and transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal.Settings.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;


namespace TalroDor.Internal.UI
{
    public class ButtonFever : MonoBehaviour 
    {
		/// <summary>
		/// Takes the settings but does nothing with them.
		/// </summary>
		public void Setup( FeverSettings feverSettings )
		{
		}

		[SerializeField] CanvasGroup feverButtonCanvasGroup;

		[SerializeField] Button[] triggerButtons;

		[SerializeField] Transform imageParent;

		[SerializeField] Transform rayonFadeBack;

		[SerializeField] Image imageBorder;
		[SerializeField] Image imageBack;
		[SerializeField] Image imageRayon;
		[SerializeField] Image iconFever;

		void Start()
        {
			foreach( Transform fx in transform )
				fx.gameObject.SetActive( false );
        }

		/// <summary>
		/// Runs in the editor when values change, filling the canvas group from this object if left
		/// empty.
		/// </summary>
		void OnValidate()
		{
			if( feverButtonCanvasGroup == null )
				feverButtonCanvasGroup = GetComponent<CanvasGroup>();
		}

		/// <summary>
		/// The callback is added to every button once, however often the button is activated, so a
		/// click runs it once.
		/// </summary>
		public void Activate( UnityEngine.Events.UnityAction OnClickedTriggerButton )
		{
			feverButtonCanvasGroup.DOFade( 1f, 0.5f );

			foreach( Button button in triggerButtons )
			{
				button.onClick.RemoveListener( OnClickedTriggerButton );
				button.onClick.AddListener( OnClickedTriggerButton );
			}
			
			rayonFadeBack.gameObject.SetActive( false );

			// The images start at twice their size and shrink to normal over 0.25 seconds, a
			// pop-in.
			imageParent.localScale = Vector3.one * 2f;
			
			imageParent.DOScale( Vector3.one * 1f, 0.25f );

			//init color
			Color backColor = imageBack.color;
			backColor.a = 1f;
			imageBack.color = backColor;

			Color rayonColor = imageRayon.color;
			rayonColor.a = 0f;
			imageRayon.color = rayonColor;

			rayonColor.a = 0.25f;
			imageRayon.color = rayonColor;

			// The border starts invisible, then its alpha is tweened to 1 over 0.25 seconds.
			Color borderColor = imageBorder.color;
			borderColor.a = 0f;
			imageBorder.color = borderColor;

			borderColor.a = 1f;
			imageBorder.DOColor( borderColor, 0.25f );
		}		

		public void Desactivate()
		{
			// Unlike the fade in Activate, hiding is instant.
			feverButtonCanvasGroup.alpha = 0;

			foreach( Transform t in transform )
				t.gameObject.SetActive( false );
		}

		void OnDisable()
		{
			DOTween.Kill( imageBack );
			DOTween.Kill( imageBorder );
			DOTween.Kill( imageParent );
			DOTween.Kill( imageRayon );
			DOTween.Kill( rayonFadeBack );
		}
	}
}
