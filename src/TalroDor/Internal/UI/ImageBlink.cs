using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
	public class ImageBlink : MonoBehaviour
	{
		private void OnEnable()
		{
			// The blink of an earlier enable plays on, so one tween alone fades the image.
			if (DOTween.IsTweening(this.image)) return;
			// Fades to transparent over 0.25 s and back, endlessly. If the tween is killed, the
			// image is left white and fully transparent.
			this.image.DOFade(0f, 0.25f).SetLoops(-1, LoopType.Yoyo).OnKill(delegate
			{
				this.image.color = new Color(1f, 1f, 1f, 0f);
			});
		}

		[SerializeField]
		private Image image;
	}
}
