// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): its static touch events and the Gesture they
// carry. A touch comes from Engine.TouchDown/TouchMove/TouchUp at a world point; pickedObject is
// the object whose enabled collider (2D first, then 3D) holds that point.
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
        public bool isOverGui;
        public Camera pickedCamera;
        public GameObject pickedObject;
    }

    public class EasyTouch : MonoBehaviour
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        /// <summary>Raised when a touch begins.</summary>
        public static event TouchStartHandler On_TouchStart;
        /// <summary>Raised once when a finger touches the screen.</summary>
        public static event TouchDownHandler On_TouchDown;
        /// <summary>Raised when the finger leaves the screen.</summary>
        public static event TouchUpHandler On_TouchUp;

        internal static void RaiseDown(Gesture g)
        {
            On_TouchStart?.Invoke(g);
            On_TouchDown?.Invoke(g);
        }
        internal static void RaiseUp(Gesture g) => On_TouchUp?.Invoke(g);
        internal static void Clear() { On_TouchStart = null; On_TouchDown = null; On_TouchUp = null; }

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

    public static partial class Engine
    {
        static Vector2 touchStart;

        static Gesture MakeGesture(float x, float y)
        {
            var world = new Vector2(x, y);
            var cam = Camera.main;
            return new Gesture
            {
                position = cam != null ? (Vector2) cam.WorldToScreenPoint(world) : world,
                startPosition = touchStart,
                pickedCamera = cam,
                pickedObject = EasyTouch.Pick(world),
            };
        }

        /// <summary>A finger touches the screen at world point (x, y).</summary>
        public static void TouchDown(float x, float y)
        {
            touchStart = new Vector2(x, y);
            OnMainThread(() => EasyTouch.RaiseDown(MakeGesture(x, y)));
        }

        /// <summary>The finger leaves the screen at world point (x, y).</summary>
        public static void TouchUp(float x, float y) => OnMainThread(() => EasyTouch.RaiseUp(MakeGesture(x, y)));

        static partial void ResetInput() => EasyTouch.Clear();
    }
}
