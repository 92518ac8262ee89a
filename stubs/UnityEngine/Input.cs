// Stand-in for Unity's Input: mouse button 0 is down while a touch is held, from Engine.TouchDown
// to Engine.TouchUp (EasyTouch/EasyTouch.cs), as Unity reports a touch as the left mouse button.
namespace UnityEngine
{
    public static class Input
    {
        /// <summary>A finger is on the screen.</summary>
        internal static bool touchHeld;

        /// <summary>Whether the mouse button (0: the left one, or a touch) is held down.</summary>
        public static bool GetMouseButton(int button) => button == 0 && touchHeld;
    }
}
