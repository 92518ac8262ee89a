/*
 * Layer indices as int constants, matching the names held in LayersName.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class LayersInt
{
	public const int Default = 0;
	public const int TransparentFX = 1;
	public const int IgnoreRaycast = 2;
	/// <summary>
	/// Index 3 has no constant here; values 4 onward skip it.
	/// </summary>
	public const int Water = 4;
	public const int UI = 5;
	public const int COLLECTIBLE = 6;
	public const int PLAYER = 7;
	public const int PostProcessing = 8;
	public const int ENEMY = 9;
	public const int UI_BACKGROUND = 10;
	public const int CUBE_ARRIVAL = 11;
	public const int GROUND = 12;
	/// <summary>
	/// Indices must stay in sync with the project's layer settings and LayersName.
	/// </summary>
	public const int CELL = 13;
}
