// Stand-in for Odin Inspector (Sirenix.OdinInspector): SerializedScriptableObject, the
// ScriptableObject base whose extra serialization only matters in the Unity editor.
namespace Sirenix.OdinInspector
{
    public class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
    }
}
