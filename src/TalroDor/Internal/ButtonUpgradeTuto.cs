using UnityEngine;
using UnityEngine.Events;
using TalroDor.Internal.Loader;
using TalroDor.Internal.RuntimeContainer;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    public class ButtonUpgradeTuto : AAMonoBehaviour
    {
        public Animator animator;
        public RectTransform parent;


        /// <summary>
        /// Only activates the animator's GameObject; nothing here deactivates it again.
        /// </summary>
        public void SHOW()
        {
            animator.gameObject.SetActive(true);
        }
    }
}
