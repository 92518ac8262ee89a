/*
 * Layer names as string constants, pairing with the indices in LayersInt.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class LayersName
{
	public const string Default = "Default";
	public const string TransparentFX = "TransparentFX";
	/// <summary>
	/// The value has a space, unlike the identifier, because it must match the layer's name
	/// exactly.
	/// </summary>
	public const string IgnoreRaycast = "Ignore Raycast";
	public const string Water = "Water";
	public const string UI = "UI";
	public const string COLLECTIBLE = "COLLECTIBLE";
	public const string PLAYER = "PLAYER";
	public const string PostProcessing = "PostProcessing";
	public const string ENEMY = "ENEMY";
	public const string UI_BACKGROUND = "UI_BACKGROUND";
	public const string CUBE_ARRIVAL = "CUBE_ARRIVAL";
	public const string GROUND = "GROUND";
	/// <summary>
	/// Name lookups fail if a layer is renamed in project settings without updating this.
	/// </summary>
	public const string CELL = "CELL";
}
