using UnityEngine;

namespace TalroDor.Internal.UI
{
    public class SavePositionAwakeAndResetOnEnable : MonoBehaviour
    {
        private bool isInit;
        /// <summary>
        /// INIT has an empty body, so calling it changes nothing.
        /// </summary>
        public void INIT()
        {
        }
    }
}
