using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// RequireComponent makes Unity add a CanvasGroup with this component and blocks removing it
    /// while this one stays.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class UIElement : AAMonoBehaviour
    {
        [SerializeField]
        protected CanvasGroup canvasGroup;

        public virtual void Show()
        {

        }

        public virtual void FadeIn()
        {

        }
        public virtual void StartAnim()
        {

        }

        public virtual void Hide()
        {

        }

        public virtual void FadeOut()
        {

        }

        public virtual void StopAnim()
        {

        }

    }

}
