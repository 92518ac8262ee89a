// Stand-in for UnityEngine.EventSystems: UIBehaviour, EventSystem, the pointer handler interfaces,
// PointerEventData and RaycastResult. Pointer events reach handlers through Engine.Click
// (EngineScreen.cs); touches here are world touches, so the pointer is never over the UI.
using UnityEngine;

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

        /// <summary>Touches are world touches (Engine's tap); the UI is reached by Engine.Click.</summary>
        public bool IsPointerOverGameObject() => false;
    }
}
