using TalroDor.Internal.Settings;
using Manager;
using CysaZo;
using UnityEngine;

/// <summary>
/// Declares no members beyond what it takes from IColorManager.
/// </summary>
public class ColorManager : IColorManager
{

}
