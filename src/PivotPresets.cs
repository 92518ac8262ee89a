/*
 * Nine pivot positions on a 3x3 grid, from top-left to bottom-right.
 */
using UnityEngine;

public enum PivotPresets
{
    TopLeft,
    TopCenter,
    TopRight,

    MiddleLeft,
    MiddleCenter,
    MiddleRight,

    BottomLeft,
    BottomCenter,
    BottomRight,
}
