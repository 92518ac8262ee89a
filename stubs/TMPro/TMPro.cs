// Stand-in for TextMesh Pro (namespace TMPro): TMP_Text with its UI (TextMeshProUGUI) and world
// (TextMeshPro) forms, TMP_FontAsset and TMP_InputField. They hold the text state for the code
// and the screen print.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject { }

    public abstract class TMP_Text : MaskableGraphic
    {
        string _text = "";
        public string text { get => _text; set => _text = value ?? ""; }
        public TMP_FontAsset font;
        public float alpha { get => color.a; set { var c = color; c.a = value; color = c; } }
        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }

    /// <summary>World-space text: a plain object in the scene, drawn by the world grid of the screen print.</summary>
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        string _text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public SubmitEvent onSubmit = new SubmitEvent();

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
