// Stand-in for Odin Inspector (Sirenix.OdinInspector): SerializedScriptableObject, the
// ScriptableObject base whose extra serialization only matters in the Unity editor; nothing is
// deserialized here, so OnBeforeSerialize and OnAfterDeserialize are never called; and the
// inspector's attributes (Title, InlineEditor), which only change how the editor draws a field.
namespace Sirenix.OdinInspector
{
    public class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
        protected virtual void OnBeforeSerialize() { }
        protected virtual void OnAfterDeserialize() { }
    }

    public class TitleAttribute : System.Attribute
    {
        public TitleAttribute(string title) { }
    }

    public class InlineEditorAttribute : System.Attribute
    {
    }
}
