// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): its static touch events and the Gesture they
// carry. A touch comes from Engine.TouchDown/TouchMove/TouchUp at a world point; pickedObject is
// the object whose enabled collider (2D first, then 3D) holds that point. A move is a swipe; a
// touch lifted without moving is a simple tap. isOverGui is the EventSystem's answer whether the
// pointer is over a UI graphic; a touch lifted over one is also a UI-element touch up. There are
// no two-finger touches.
// The finger held down is also Input's mouse button 0 (UnityEngine/Input.cs). The scene's
// EasyTouch object is EasyTouch.instance.
using System;
using System.Linq;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public enum GestureType { Tap, Drag, Swipe, None, LongTap, Pinch, Twist, Cancel2Fingers, Acquisition }

    public class Gesture
    {
        public int fingerIndex;
        public Vector2 position;
        public Vector2 startPosition;
        /// <summary>The move since the last event, and since the touch began, in screen pixels.</summary>
        public Vector2 deltaPosition;
        public Vector2 swipeVector;
        public bool isOverGui;
        public Camera pickedCamera;
        public GameObject pickedObject;
        /// <summary>The UI element under the finger; a touch here is at a world point, so none.</summary>
        public GameObject pickedUIElement;
    }

    public class EasyTouch : MonoBehaviour
    {
        /// <summary>The EasyTouch object of the scene, once it is awake.</summary>
        public static EasyTouch instance;
        /// <summary>Whether two quick taps count as a double tap.</summary>
        public bool enableDoubleTap;

        void Awake() => instance = this;

        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);
        public delegate void SimpleTapHandler(Gesture gesture);
        public delegate void SwipeHandler(Gesture gesture);
        public delegate void DragEndHandler(Gesture gesture);
        public delegate void TouchDown2FingersHandler(Gesture gesture);
        public delegate void Drag2FingersHandler(Gesture gesture);
        public delegate void OverUIElementHandler(Gesture gesture);
        public delegate void UIElementTouchUpHandler(Gesture gesture);

        /// <summary>Raised when a touch begins.</summary>
        public static event TouchStartHandler On_TouchStart;
        /// <summary>Raised once when a finger touches the screen.</summary>
        public static event TouchDownHandler On_TouchDown;
        /// <summary>Raised when the finger leaves the screen.</summary>
        public static event TouchUpHandler On_TouchUp;
        /// <summary>Raised when the finger is lifted without having moved.</summary>
        public static event SimpleTapHandler On_SimpleTap;
        /// <summary>Raised as the finger moves.</summary>
        public static event SwipeHandler On_Swipe;
        public static event DragEndHandler On_DragEnd;
        public static event TouchDown2FingersHandler On_TouchDown2Fingers;
        public static event Drag2FingersHandler On_Drag2Fingers;
        public static event OverUIElementHandler On_OverUIElement;
        /// <summary>Raised when the finger leaves the screen over a UI graphic.</summary>
        public static event UIElementTouchUpHandler On_UIElementTouchUp;

        internal static void RaiseDown(Gesture g)
        {
            On_TouchStart?.Invoke(g);
            On_TouchDown?.Invoke(g);
        }
        internal static void RaiseMove(Gesture g) => On_Swipe?.Invoke(g);
        internal static void RaiseUp(Gesture g, bool moved)
        {
            On_TouchUp?.Invoke(g);
            if (g.isOverGui) On_UIElementTouchUp?.Invoke(g);
            if (!moved) On_SimpleTap?.Invoke(g);
        }
        internal static void Clear()
        {
            On_TouchStart = null; On_TouchDown = null; On_TouchUp = null; On_SimpleTap = null; On_Swipe = null; On_DragEnd = null;
            On_TouchDown2Fingers = null; On_Drag2Fingers = null; On_OverUIElement = null; On_UIElementTouchUp = null;
        }

        internal static GameObject Pick(Vector2 world)
        {
            var objects = Engine.HierarchyOrder().Where(g => g.activeInHierarchy).ToList();
            var hit2D = objects.FirstOrDefault(g => g.GetComponents<Collider2D>().Any(c => c.enabled && c.OverlapPoint(world)));
            if (hit2D != null) return hit2D;
            return objects.FirstOrDefault(g => g.GetComponents<Collider>().Any(c =>
            {
                var b = c.bounds;
                return c.enabled && world.x >= b.min.x && world.x <= b.max.x && world.y >= b.min.y && world.y <= b.max.y;
            }));
        }
    }
}

namespace UnityEngine
{
    using HedgehogTeam.EasyTouch;
    using UnityEngine.EventSystems;

    public static partial class Engine
    {
        static Vector2 touchStart, touchLast;
        static bool touchMoved;

        static Vector2 ScreenPoint(Vector2 world) => Camera.main is Camera cam ? (Vector2) cam.WorldToScreenPoint(world) : world;

        /// <summary>A touch at world point (x, y), its positions in screen pixels; the mouse follows it.</summary>
        static Gesture MakeGesture(float x, float y)
        {
            var world = new Vector2(x, y);
            var position = ScreenPoint(world);
            var g = new Gesture
            {
                position = position,
                startPosition = touchStart,
                deltaPosition = position - touchLast,
                swipeVector = position - touchStart,
                pickedCamera = Camera.main,
                pickedObject = EasyTouch.Pick(world),
                isOverGui = EventSystem.current is EventSystem es && es.IsPointerOverGameObject(),
            };
            Input.mousePosition = touchLast = position;
            return g;
        }

        /// <summary>A finger touches the screen at world point (x, y).</summary>
        public static void TouchDown(float x, float y)
        {
            touchMoved = false;
            touchStart = touchLast = ScreenPoint(new Vector2(x, y));
            Input.touchHeld = true;
            OnMainThread(() => EasyTouch.RaiseDown(MakeGesture(x, y)));
        }

        /// <summary>The finger moves to world point (x, y): a swipe.</summary>
        public static void TouchMove(float x, float y)
        {
            touchMoved = true;
            OnMainThread(() => EasyTouch.RaiseMove(MakeGesture(x, y)));
        }

        /// <summary>The finger leaves the screen at world point (x, y).</summary>
        public static void TouchUp(float x, float y)
        {
            Input.touchHeld = false;
            OnMainThread(() => EasyTouch.RaiseUp(MakeGesture(x, y), touchMoved));
        }

        static partial void ResetInput()
        {
            Input.touchHeld = false;
            EasyTouch.Clear();
        }
    }
}
