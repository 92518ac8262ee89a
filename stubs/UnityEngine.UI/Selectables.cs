// Stand-in for UnityEngine.UI's interactive controls: Selectable, Button, Toggle, ToggleGroup,
// Slider, ScrollRect and InputField. Clicks arrive as pointer events (Engine.Click); values set
// by code fire the onValueChanged events as in Unity.
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;

        /// <summary>Interactable, and no enabled CanvasGroup above says otherwise.</summary>
        public virtual bool IsInteractable() => interactable && CanvasGroup.Above(gameObject).All(g => g.interactable);
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// eventData is ignored, so any pointer button clicks here. Unity's Button reacts only to
        /// the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool _isOn;
        ToggleGroup _group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get => _group;
            set { _group = value; if (_isOn && value != null) value.NotifyToggleOn(this); }
        }

        public bool isOn { get => _isOn; set => Set(value, true); }
        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        /// <summary>
        /// The group rules apply here even when the group or this toggle is inactive. Unity's
        /// Toggle applies them only while both are active and enabled.
        /// </summary>
        internal void Set(bool value, bool notify)
        {
            if (_isOn == value) return;
            if (!value && _group != null && !_group.allowSwitchOff && _group.IsOnlyOneOn(this)) return;
            _isOn = value;
            if (value && _group != null) _group.NotifyToggleOn(this, notify);
            if (notify) onValueChanged.Invoke(value);
        }

        /// <summary>
        /// Here too the pointer button is not checked. Unity's Toggle responds only to a left
        /// click.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        /// <summary>
        /// Members are found by scanning every Toggle, inactive ones included. Unity's group lists
        /// a toggle only while it is enabled.
        /// </summary>
        Toggle[] Members => Object.FindObjectsOfType<Toggle>(true).Where(t => t.group == this).ToArray();
        internal bool IsOnlyOneOn(Toggle t) => Members.Count(m => m.isOn) == 1 && t.isOn;

        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (var t in Members)
                if (t != toggle && t.isOn) t.Set(false, sendCallback);
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        float _value;
        public float minValue;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get => _value;
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        Vector2 _position = new Vector2(0, 1);
        public RectTransform content;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        /// <summary>Kept as data (0..1 on each axis); setting it fires onValueChanged as a move would.</summary>
        public Vector2 normalizedPosition
        {
            get => _position;
            set
            {
                var v = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (v == _position) return;
                _position = v;
                onValueChanged.Invoke(v);
            }
        }
        public bool horizontal = true;

        /// <summary>Sets one axis (0 = x) of the position as the content was placed there, with no change event.</summary>
        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (axis == 0) _position.x = Mathf.Clamp01(value);
            else _position.y = Mathf.Clamp01(value);
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        string _text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();

        public string text
        {
            get => _text;
            set
            {
                var v = value ?? "";
                if (v == _text) return;
                _text = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
