using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Holds a GlobalBool flag and one UpgradeButton; its callbacks run no logic.
    /// </summary>
    public class UpgradeHandTuto : MonoBehaviour
    {
        [SerializeField] GlobalBool isShowingUpgradeHandTuto;
        [SerializeField] UpgradeButton myUpgradeButton;

        private void OnEnable()
        {
            
        }

        void OnDisable()
        {
        }

        void Update()
        {
        }
    }
}
