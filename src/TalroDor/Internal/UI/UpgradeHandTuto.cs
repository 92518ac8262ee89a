using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The hand that points at one upgrade button; the flag says whether it is showing.
    /// </summary>
    public class UpgradeHandTuto : MonoBehaviour
    {
        [SerializeField] GlobalBool isShowingUpgradeHandTuto;
        [SerializeField] UpgradeButton myUpgradeButton;

        private void OnEnable()
        {
            isShowingUpgradeHandTuto.value = true;
        }

        void OnDisable()
        {
            isShowingUpgradeHandTuto.value = false;
        }

        /// <summary>
        /// Stays on its button.
        /// </summary>
        void Update()
        {
            transform.position = myUpgradeButton.transform.position;
        }
    }
}
