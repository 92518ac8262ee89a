// Stand-in for EasyTouch Controls (ETCInput, ETCAxis): the axes of the on-screen controls, by
// name. This game has no EasyTouch control, so an axis is only what is linked to it.
using System.Collections.Generic;
using UnityEngine;

public class ETCAxis
{
    public string name;
    public bool isOwnedByTransform;
    public bool directAction;
    public Transform directTransform;
}

public static class ETCInput
{
    static readonly Dictionary<string, ETCAxis> axes = new Dictionary<string, ETCAxis>();

    /// <summary>The axis of that name (one is made the first time a name is asked for).</summary>
    public static ETCAxis GetAxis(string axisName)
    {
        if (!axes.TryGetValue(axisName, out var axis))
            axes[axisName] = axis = new ETCAxis { name = axisName };
        return axis;
    }
}
