// Stand-in for UnityEngine.Input: the pointer is the mouse, which follows the host's touches
// (Engine.TouchDown/TouchMove/TouchUp); no finger touches are reported.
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
        /// <summary>The screen point of the last touch.</summary>
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
    }
}
