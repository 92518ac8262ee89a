/*
 * Forwards show and hide requests to a panel container. Hide fades the container's canvas group to
 * zero and calls the container's own Hide only when that fade completes.
 */
using TalroDor.Internal;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class UIPanelInterface : AAMonoBehaviour
    {
        public UIPanelContainer container;

        [field: SerializeField] internal GlobalBool IS_LEVEL_BONUS { get; }

        public void Show()
        {
            container.Show();
        }

        /// <summary>
        /// Fades the panel out over the given seconds.
        /// </summary>
        public void Hide(float duration)
        {
            container.canvasGroup.DOFade(0, duration).OnComplete(container.Hide);
        }

    }
}
