/*
 * Tag names as string constants for tag comparisons.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class Tags
{
	/// <summary>
	/// The first seven values are Unity's built-in tags.
	/// </summary>
	public const string Untagged = "Untagged";
	public const string Respawn = "Respawn";
	public const string Finish = "Finish";
	public const string EditorOnly = "EditorOnly";
	public const string MainCamera = "MainCamera";
	public const string Player = "Player";
	public const string GameController = "GameController";
	/// <summary>
	/// From here on the tags are project-defined and must also exist in the Tag Manager, or
	/// comparing against them fails.
	/// </summary>
	public const string FxTemporaire = "FxTemporaire";
	public const string Key = "Key";
	public const string COIN = "COIN";
	public const string CIRCLE = "CIRCLE";
	public const string soldier = "soldier";
}
