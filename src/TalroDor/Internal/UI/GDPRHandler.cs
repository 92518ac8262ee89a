namespace TalroDor.Internal.UI
{
    using UnityEngine;

    public class GDPRHandler : MonoBehaviour
    {
        /// <summary>
        /// Public so the consent button object can be assigned in the inspector.
        /// </summary>
        public GameObject buttonGDPR;

        void Awake()
        {
        }

        void Start()
        {
        }

        public void OnGameManagerHasStarted()
        {
        }

        void TestGDPR()
        {
        }

    }
}
