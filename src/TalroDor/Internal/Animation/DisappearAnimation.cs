using UnityEngine;

namespace TalroDor.Internal.Animation
{
    /// <summary>
    /// An object that appears and disappears.
    /// </summary>
    public class DisappearAnimation : MonoBehaviour
    {
        public void Appear()
        {
            gameObject.SetActive(true);
        }

        public void Disappear()
        {
            gameObject.SetActive(false);
        }
    }
}
