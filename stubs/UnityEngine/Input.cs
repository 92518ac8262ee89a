// Stand-in for UnityEngine.Input: the pointer is the mouse, which follows the host's touches
// (Engine.TouchDown/TouchMove/TouchUp, EasyTouch/EasyTouch.cs); mouse button 0 is down while a
// touch is held, as Unity reports a touch as the left mouse button. No finger touches are reported,
// and there is no keyboard.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>A finger is on the screen.</summary>
        internal static bool touchHeld;

        /// <summary>Whether the mouse button (0: the left one, or a touch) is held down.</summary>
        public static bool GetMouseButton(int button) => button == 0 && touchHeld;

        /// <summary>The screen point of the last touch.</summary>
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];

        /// <summary>There is no keyboard: no key is ever pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public enum KeyCode { R = 114 }
}
