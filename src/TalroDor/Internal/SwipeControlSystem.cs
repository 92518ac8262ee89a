/*
 * Moves this object with the finger's swipe while a level is played and invokes onMoveStart and
 * onMoveEnd as a touch begins and ends. All three EasyTouch handlers do nothing until
 * OnGameHasStarted sets gameIsStarted to true. Start measures the world width of one screen pixel,
 * which scales each swipe delta.
 */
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

        /// <summary>
        /// Swipes move this object only while a level is played.
        /// </summary>
        public void OnGameHasStarted(bool b)
        {
            gameIsStarted = b;
        }

        void Awake()
        {
            // EasyTouch's events are static, so OnDestroy must remove these handlers or the
            // destroyed object would still be called.
            EasyTouch.On_TouchStart += OnTouchStart;
            EasyTouch.On_TouchUp += On_TouchUp;
            EasyTouch.On_Swipe += OnSwipe;
        }

        void OnDestroy()
        {
            EasyTouch.On_TouchStart -= OnTouchStart;
            EasyTouch.On_TouchUp -= On_TouchUp;
            EasyTouch.On_Swipe -= OnSwipe;
        }

        void Start()
        {
            cam = Camera.main;
            // One screen pixel in world units.
            screenToWorldCoef = cam.ScreenToWorldPoint(Vector3.right).x - cam.ScreenToWorldPoint(Vector3.zero).x;
        }

        void OnTouchStart(Gesture leanFinger)
        {
            if (gameIsStarted)
                onMoveStart.Invoke();
        }

        void On_TouchUp(Gesture leanFinger)
        {
            if (gameIsStarted)
                onMoveEnd.Invoke();
        }

        /// <summary>
        /// The object follows the finger's move, in the swipe's direction, times fingerSpeedCoef.
        /// </summary>
        void OnSwipe(Gesture leanFinger)
        {
            if (gameIsStarted)
                transform.position += (Vector3) leanFinger.deltaPosition * screenToWorldCoef * fingerSpeedCoef;
        }
    }
}
