/*
 * String constants naming the Default and Line sorting layers.
 */
using UnityEngine;

public sealed class SortingLayers
{
	public const string Default = "Default";
	public const string Line = "Line";
}
