/*
 * Base for UI pieces that show and hide by switching their CanvasGroup's alpha and raycast
 * blocking. Subclasses override these virtuals; the fade and anim hooks do nothing here.
 */
using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    [RequireComponent(typeof(CanvasGroup))]
    public class UIElement : AAMonoBehaviour
    {
        [SerializeField]
        protected CanvasGroup canvasGroup;

        public virtual void Show()
        {
            canvasGroup.alpha = 1;
            canvasGroup.blocksRaycasts = true;
        }

        public virtual void FadeIn()
        {

        }
        public virtual void StartAnim()
        {

        }

        /// <summary>
        /// Interactable is left untouched. Turning raycast blocking off is what stops the invisible
        /// element from catching touches.
        /// </summary>
        public virtual void Hide()
        {
            canvasGroup.alpha = 0;
            canvasGroup.blocksRaycasts = false;
        }

        public virtual void FadeOut()
        {

        }

        public virtual void StopAnim()
        {

        }

    }

}
