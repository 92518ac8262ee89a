using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable] // <= to show options in Unity editor
public enum APPSTORE_ACCOUNT
{
    /// <summary>
    /// Unity saves enum fields by number, so add new accounts at the end.
    /// </summary>
    TALRODOR,
    GILBERT_RALVERA,
    ANAEL_RALVERA,
    GARVOLIA_PROD
}
