using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TalraTia.Tech.Buttons {
    /// <summary>
    /// RequireComponent makes Unity add a Button to the same GameObject, so the button field always
    /// has a sibling to point at.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public abstract class ButtonHandler : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler, UnityEngine.EventSystems.IEventSystemHandler, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler {
        public delegate void ButtonEvent();

        public UnityEngine.UI.Button button;
        /// <summary>
        /// C# lets only ButtonHandler itself invoke these events; derived classes cannot raise them
        /// directly.
        /// </summary>
        public event TalraTia.Tech.Buttons.ButtonHandler.ButtonEvent OnClicked;

        public event TalraTia.Tech.Buttons.ButtonHandler.ButtonEvent OnDown;

        public event TalraTia.Tech.Buttons.ButtonHandler.ButtonEvent OnUp;

        /// <summary>
        /// A click counts only while the button can be clicked.
        /// </summary>
        public virtual void OnPointerClick(UnityEngine.EventSystems.PointerEventData _event) {
            if (button.interactable)
                OnClicked?.Invoke();
        }

        public virtual void OnPointerDown(UnityEngine.EventSystems.PointerEventData _event) {
            OnDown?.Invoke();
        }

        public virtual void OnPointerUp(UnityEngine.EventSystems.PointerEventData _event) {
            OnUp?.Invoke();
        }

        /// <summary>
        /// Clicks the button as the player would, for example at the end of a delay.
        /// </summary>
        public void TriggerButtonClick(TalraTia.Tech.Times.Timer _timer) {
            button.onClick.Invoke();
            OnClicked?.Invoke();
        }
    }

}
