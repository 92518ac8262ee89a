using UnityEngine;
using HedgehogTeam.EasyTouch;

namespace TalroDor.Internal
{
    public partial class SwipeControlSystem : MonoBehaviour
    {
        [SerializeField]
        public OnMoveStartHandler onMoveStart;

        [SerializeField]
        public OnMoveEndHandler onMoveEnd;

        private Camera cam;
        
        private float screenToWorldCoef;
        private bool gameIsStarted = false;
        public float fingerSpeedCoef = 1f;

        public void OnGameHasStarted(bool b)
        {
        }

        void Awake()
        {
        }

        void Start()
        {
        }

        /// <summary>
        /// Each handler takes an EasyTouch Gesture; leanFinger is only the parameter name.
        /// </summary>
        void OnTouchStart(Gesture leanFinger)
        {
        }

        void On_TouchUp(Gesture leanFinger)
        {
        }

        void OnSwipe(Gesture leanFinger)
        {
        }
    }
}
