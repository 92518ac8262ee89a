/*
 * Records the object's local position once, at Awake or at an earlier INIT call, and puts it back
 * each time the object is enabled.
 */
using UnityEngine;

namespace TalroDor.Internal.UI
{
    public class SavePositionAwakeAndResetOnEnable : MonoBehaviour
    {
        private bool isInit;
        private Vector3 position;

        void Awake()
        {
            INIT();
        }

        /// <summary>
        /// Keeps the position the object has the first time.
        /// </summary>
        public void INIT()
        {
            // Only the first call records a position.
            if (isInit) return;
            position = transform.localPosition;
            isInit = true;
        }

        void OnEnable()
        {
            transform.localPosition = position;
        }
    }
}
