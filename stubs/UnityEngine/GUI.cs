// Stand-in for Unity's immediate-mode GUI (the editor and debug GUI): GUILayoutOption, the option
// that layout calls take. Nothing here draws; the type is only named by the code.
namespace UnityEngine
{
    public sealed class GUILayoutOption { }
}
