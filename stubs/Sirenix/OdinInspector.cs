// Stand-in for Odin Inspector (Sirenix.OdinInspector): SerializedScriptableObject, the
// ScriptableObject base whose extra serialization only matters in the Unity editor; nothing is
// deserialized here, so OnAfterDeserialize is never called.
namespace Sirenix.OdinInspector
{
    public class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
        protected virtual void OnAfterDeserialize() { }
    }
}
