/*
 * Implements IColorManager while declaring no members of its own.
 */
using TalroDor.Internal.Settings;
using UnityEngine;

public class ColorManager : IColorManager
{

}
