/*
 * Turns a touch start anywhere into a click of one serialized button, but only while the static
 * canClick flag is true and the pointer lands on some UI graphic. OnEnable clears the flag, caches
 * every GraphicRaycaster in the scene and subscribes to EasyTouch. OnDisable or UnsubcribeTouch
 * removes the handler. SimulateClick raycasts the mouse position first, and falls back to the
 * first touch's position when that touch has just ended.
 */
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class TapAnywhereToTriggerClickButton : AAMonoBehaviour
    {
        [SerializeField] private Button button;
        public static bool canClick;
        private GraphicRaycaster[] graphicRaycasters;
        private PointerEventData _PointerEventData;
        private EventSystem _EventSystem;

        private void OnEnable()
        {
            // Clicks stay off on each enable until canClick is set true, and this component never
            // sets it.
            canClick = false; 
            // Raycasters are found only here, so any created after enabling are not hit-tested.
            graphicRaycasters = FindObjectsOfType<GraphicRaycaster>();
            _EventSystem = EventSystem.current;

            // A touch's start leads to the click, once a touch. Any handler added here must also be
            // removed in UnsubcribeTouch.
            EasyTouch.On_TouchStart += OnGesture;
        }

        private void OnDisable()
        {
            UnsubcribeTouch();
        }

        public void UnsubcribeTouch()
        {
            EasyTouch.On_TouchStart -= OnGesture;
        }

        private void OnGesture(Gesture gesture)
        {
            SimulateClick();
        }

        public void SimulateClick()
        {
            if (!canClick) return;
            // A fresh event each call, so no pointer data carries over from an earlier raycast.
            _PointerEventData = new PointerEventData(_EventSystem);
            _PointerEventData.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            for (int i = 0; i < graphicRaycasters.Length; i++)
            {
                graphicRaycasters[i].Raycast(_PointerEventData, results);
            }

            // A hit on any graphic of any raycaster counts, not only one on the button, because
            // all results collect in one list.
            if (results.Count > 0)
                button.onClick?.Invoke();
            
            
            // Checked only when the mouse position hits nothing, with the first touch's own
            // position.
            else if (Input.touchCount > 0)
            {
                if (Input.touches[0].phase == TouchPhase.Ended)
                {
                    _PointerEventData = new PointerEventData(_EventSystem);
                    _PointerEventData.position = Input.touches[0].position;
                    List<RaycastResult> touchResults = new List<RaycastResult>();
                    for (int i = 0; i < graphicRaycasters.Length; i++)
                    {
                        graphicRaycasters[i].Raycast(_PointerEventData, touchResults);
                    }

                    if (touchResults.Count > 0)
                        button.onClick?.Invoke();

                }
            }
            
        }

        private void LeanTouchOnOnFingerUpdate(Gesture gesture)
        {
            if (gesture.fingerIndex == -1 || gesture.pickedObject == null)
            {
                SimulateClick();
            }
        }
    }
}
