// Stand-in for UnityEngine.EventSystems: UIBehaviour, EventSystem, the pointer handler interfaces,
// PointerEventData and RaycastResult. Pointer events reach handlers through Engine.Click
// (EngineScreen.cs); a touch is over the UI when a GraphicRaycaster hits a graphic.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult { }

    public class EventSystem : UIBehaviour
    {
        GameObject selected;

        /// <summary>The EventSystem of the active objects (the start creates one), or null.</summary>
        public static EventSystem current => Object.FindObjectOfType<EventSystem>();
        public void SetSelectedGameObject(GameObject selected) => this.selected = selected;

        /// <summary>Whether the active GraphicRaycasters hit a graphic under the pointer.</summary>
        public bool IsPointerOverGameObject()
        {
            var hits = new List<RaycastResult>();
            foreach (var raycaster in FindObjectsOfType<GraphicRaycaster>())
                raycaster.Raycast(new PointerEventData(this), hits);
            return hits.Count > 0;
        }
    }
}
