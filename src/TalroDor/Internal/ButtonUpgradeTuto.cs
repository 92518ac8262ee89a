using UnityEngine;
using UnityEngine.Events;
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

        /// <summary>
        /// Shows or hides the hand, only when the upgrade button named is the one this tutorial
        /// sits on.
        /// </summary>
        public void SetActiveOnlyMyUpgradeButtonUpgradeHandTuto(bool isActive, string upgradeButtonName)
        {
            if (upgradeButtonName == name)
                animator.gameObject.SetActive(isActive);
        }
    }
}
