/*
 * Two play modes, Normal and Daily; Normal is the default value 0.
 */
using System;
using UnityEngine;
using Object = System.Object;

public enum GameMode
{
    Normal,
    Daily
}
