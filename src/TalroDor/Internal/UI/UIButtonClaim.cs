using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// A claim button of a reward panel.
    /// </summary>
    public class UIButtonClaim : MonoBehaviour
    {
        /// <summary>
        /// The button pops in from nothing.
        /// </summary>
        public void InitAnim()
        {
            transform.DOKill();
            transform.localScale = Vector3.zero;
            transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
        }
    }
}
