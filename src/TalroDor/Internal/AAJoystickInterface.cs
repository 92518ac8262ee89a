/*
 * Drives an on-screen joystick from EasyTouch gestures, showing it where a touch begins and moving
 * its thumb as the finger swipes. Init has to run first, with the camera distance: it sets the
 * pixel-to-world factor, and through ScreenInch and UpdateJoystickSize it scales the settings
 * radii by screen density and hides the joystick. Until Init runs, screenToWorldCoef and deadSize
 * stay 0, so swipes report no travel. OnEnable subscribes the four handlers to EasyTouch's static
 * events and OnDisable removes them, so the UnityEvents fire only while the component is enabled.
 * touchDown is set on touch start and cleared on tap or touch up.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;
using HedgehogTeam.EasyTouch;

namespace TalroDor.Internal
{
    [Serializable]
    [ExecuteInEditMode]
    public partial class AAJoystickInterface : MonoBehaviour
    {
        private float screenWidthToWorldX;

        private float ratioScreenToWorldX;
        private float zDist;
        private float height;
        private float width;
        private float ratioWidth;

        /// <summary>
        /// Supplies the radii, shown alpha, swipe gain and swipe lerp rate read throughout this
        /// class.
        /// </summary>
        [SerializeField] private AAJoystickSettings settings;

        [SerializeField] public OnMoveStartHandler onMoveStart;
        [SerializeField] public OnMoveEndHandler onMoveEnd;
        [SerializeField] public OnShortTapHandler onShortTap;

        [SerializeField] public CanvasGroup canvasGroup;
        [SerializeField] public RectTransform thumbTransform;

        private Camera cam;

        /// <summary>
        /// World units per screen pixel; set in Init and used to convert both touch offsets and
        /// swipe length.
        /// </summary>
        private float screenToWorldCoef;

        /// <summary>
        /// These are the settings radii times dpiCoef, recomputed by UpdateJoystickSize; of the
        /// three, only deadSize is read by the swipe handler.
        /// </summary>
        private float joystickSize;
        private float dragSize;
        private float deadSize;

        public RectTransform rectTransform;
        /// <summary>
        /// Equals 160 / Screen.dpi. For example, 320 dpi gives 0.5 and halves every radius.
        /// </summary>
        private float dpiCoef;


        [SerializeField]
        private RectTransform thumbRect;

        public CanvasScaler canvasScaler;

        /// <summary>
        /// True from touch start until a touch up or a simple tap.
        /// </summary>
        public bool touchDown;

        /// <summary>
        /// Holds the latest swipe length in world units; it is zeroed inside the dead zone.
        /// </summary>
        private float dist;
        /// <summary>
        /// Updated only in the far branch of the swipe handler, to the thumb's new distance from
        /// its centre.
        /// </summary>
        private float thumbDist;
        float speed;

        /// <summary>
        /// Must run before the sizes are used. Awake only hides, and the dpi factor
        /// and radii are first computed here.
        /// </summary>
        public virtual void Init(float zDistance)
        {
            cam = Camera.main;
            rectTransform = (RectTransform) transform;
            // One screen pixel in world units, at the joystick's distance from the camera.
            screenToWorldCoef = cam.ScreenToWorldPoint(new Vector3(1, 0, zDistance)).x - cam.ScreenToWorldPoint(new Vector3(0, 0, zDistance)).x;

            zDist = zDistance;
            ScreenInch();
        }

        public virtual void ScreenInch()
        {
            // At 480 dpi this gives 3 before the inversion, so the factor becomes 1/3. If
            // Screen.dpi reports 0, the float division yields infinity.
            dpiCoef = Screen.dpi / 160;
            dpiCoef = 1f / dpiCoef;
            // Sizes are refreshed before hiding, so calling ScreenInch again after a density
            // change rescales the joystick.
            UpdateJoystickSize();
            HideJoystick();
        }

        public virtual void Awake()
        {
            canvasGroup.alpha = 0f;
        }

        public virtual void UpdateJoystickSize()
        {
            joystickSize = settings.joystickRadius * dpiCoef;
            dragSize = settings.dragRadius * dpiCoef;
            deadSize = settings.deadRadius * dpiCoef;
        }

        public virtual void HideJoystick()
        {
            canvasGroup.alpha = 0f;
        }

        public virtual void ShowJoystick()
        {
            canvasGroup.alpha = settings.canvasGroupAlpha;
        }

        public virtual void EnableJoystick(bool enable)
        {
            // Changes only interactivity; the alpha stays as it was.
            canvasGroup.interactable = enable;
        }

        /// <summary>
        /// Static events are subscribed at each enable. Both OnDisable and OnDestroy remove them.
        /// </summary>
        public virtual void OnEnable()
        {
            EnableTouch();
        }

        public virtual void OnDisable()
        {
            DisableTouch();
        }

        public virtual void OnDestroy()
        {
            DisableTouch();
        }

        public virtual void EnableTouch()
        {
            // Each call adds the handlers once more, and a second += without a -= would make them
            // fire twice. Removing a handler that is not subscribed does nothing, so calling
            // DisableTouch from both OnDisable and OnDestroy is harmless.
            EasyTouch.On_SimpleTap += EasyTouchOnOn_SimpleTap;
            EasyTouch.On_TouchStart += EasyTouchOnTouchStart;
            EasyTouch.On_TouchUp += EasyTouchOnTouchUp;
            EasyTouch.On_Swipe += EasyTouchOnOnSwipe;
        }

        public virtual void DisableTouch()
        {
            EasyTouch.On_SimpleTap -= EasyTouchOnOn_SimpleTap;
            EasyTouch.On_TouchStart -= EasyTouchOnTouchStart;
            EasyTouch.On_TouchUp -= EasyTouchOnTouchUp;
            EasyTouch.On_Swipe -= EasyTouchOnOnSwipe;
        }

        private void EasyTouchOnOn_SimpleTap(Gesture leanFinger)
        {
            onShortTap.Invoke();
            touchDown = false;
        }

        public virtual void EasyTouchOnTouchStart(Gesture leanFinger)
        {
            touchDown = true;
            onMoveStart.Invoke();
            canvasGroup.alpha = settings.canvasGroupAlpha;
            // The joystick shifts by the scaled gap between the gesture start and the current
            // position. With start (100,100), position (110,100) and a factor of 0.01, vec is
            // (-0.1,0), so anchoredPosition moves +0.1 in x. The thumb then recentres.
            var pos = (RectTransform) transform;
            var vec = screenToWorldCoef * (leanFinger.startPosition - leanFinger.position);
            pos.anchoredPosition -= new Vector2(vec.x, vec.y);
            thumbRect.anchoredPosition = Vector2.zero;
        }

        public virtual void EasyTouchOnTouchUp(Gesture leanFinger)
        {
            touchDown = false;
            HideJoystick();
            onMoveEnd.Invoke();
        }

        public virtual void EasyTouchOnOnSwipe(Gesture leanFinger)
        {
            var delta = new Vector2(leanFinger.swipeVector.x * settings.swipeCoef * Time.deltaTime,
                leanFinger.swipeVector.y * settings.swipeCoef * Time.deltaTime);

            // onMoveStart is raised on every swipe update, not only on the first one.
            onMoveStart.Invoke();
            // The finger's travel since the touch start, in world units; inside the dead zone the
            // thumb is held at the centre.
            dist = screenToWorldCoef * leanFinger.swipeVector.magnitude;
            if (dist < deadSize) dist = 0;
            // The world distance is tested against the raw settings.joystickRadius, not the
            // dpi-scaled size. Past it, the swipe vector minus the thumb's unit direction is
            // scaled by dist/radius and added, then the thumb is clamped to length dist. For
            // example, radius 0.27 and dist 0.54 double the step.
            if (dist > settings.joystickRadius)
            {
                var vec = leanFinger.swipeVector - thumbRect.anchoredPosition.normalized;
                vec = vec * dist / settings.joystickRadius;
                var posi = thumbRect.anchoredPosition + vec;
                thumbRect.anchoredPosition = Vector3.ClampMagnitude(posi, dist);
                thumbDist = Vector3.Distance(thumbRect.anchoredPosition, Vector3.zero);
            }
            else
            {
                // Moves the thumb toward thumb + swipe·swipeCoef/10, clamped to dist, at rate
                // swipeLerp·deltaTime. With swipeLerp 0.5 at 50 fps that is 1% per frame; with the
                // default swipeLerp of 0 the thumb does not move.
                thumbRect.anchoredPosition = Vector2.Lerp(thumbRect.anchoredPosition,
                    Vector3.ClampMagnitude(thumbRect.anchoredPosition + leanFinger.swipeVector * settings.swipeCoef / 10,
                        dist), settings.swipeLerp * Time.deltaTime);
            }
        }

        public virtual void OnDrawGizmos()
        {
            // Draws only in play mode, when Init has had a chance to run.
            if (!Application.isPlaying) return;
            if (thumbRect == null) return;
            var imagePos = new Vector2(thumbRect.position.x, thumbRect.position.y);
            // The rect's y is placed on the gizmo's z axis.
            var circlePos = new Vector3(rectTransform.position.x, 0, rectTransform.position.y);

            var xMid = Screen.width * 0.5f;
            var diameter = xMid * Mathf.Abs(width);
            // The sphere radius is the thumb's horizontal pixel distance from the screen centre.
            var diff = Mathf.Abs(imagePos.x - xMid);

            Gizmos.color = Color.clear;
            Gizmos.DrawSphere(circlePos, diff);
            Gizmos.DrawSphere(circlePos, diff / ratioWidth);

            Gizmos.color = Color.green;
            Gizmos.DrawSphere(circlePos, diff);
            Gizmos.DrawSphere(circlePos, diff / ratioWidth);

            Gizmos.color = Color.blue;
            Gizmos.DrawSphere(circlePos, 0.1f);
        }
    }
}
