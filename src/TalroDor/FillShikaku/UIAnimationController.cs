using DG.Tweening;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// Plays the UI animations of its object.
    /// </summary>
    public class UIAnimationController : MonoBehaviour
    {
        /// <summary>
        /// A short scale punch that draws the eye to the object; a punch still playing ends first.
        /// </summary>
        public void PlayScaleAnim()
        {
            transform.DOKill(true);
            transform.DOPunchScale(Vector3.one * 0.2f, 0.3f);
        }
    }
}
