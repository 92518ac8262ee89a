using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public static class EditorLaunchGameFromAnywhere
{
    public static bool scene0;

    public static bool scene1;

    public static bool scene2;

    public static bool scene3;

    public static bool scene4;

}
