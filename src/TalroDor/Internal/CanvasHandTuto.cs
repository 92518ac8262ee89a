/*
 * Keeps one scene-wide instance that shows or hides a tutorial finger object. The static calls
 * convert a world position to screen coordinates and move the finger there. They use the instance
 * directly, so an instance must have run Awake before any of them is called.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

namespace TalroDor.Internal
{
    public class CanvasHandTuto : MonoBehaviour
    {
        static CanvasHandTuto instance = null;

        public GameObject fingerTuto;

        void Awake()
        {
            if (instance == null)
                instance = this;
            else
            {
                // A second copy destroys its whole GameObject, leaving the first registered
                // instance in charge.
                Destroy(this.gameObject);
                return;
            }
        }

        public static void ShowAtPosition(Vector3 worldPosition)
        {
			instance.fingerTuto.SetActive(true);
			// Camera.main turns the world point into pixel coordinates, which are assigned
			// straight to the finger's world position.
			instance.fingerTuto.transform.position = Camera.main.WorldToScreenPoint(worldPosition);
        }

        public static void ShowAtPosition(Gesture leanFinger)
        {
            // The picked UI element's transform position is treated as a world point and goes
            // through the same screen conversion.
            ShowAtPosition(leanFinger.pickedUIElement.transform.position);
        }

        public static void HIDE()
        {
            instance.Hide();
        }

        public void Hide()
        {
            this.fingerTuto.SetActive(false);
        }
    }
}
