/*
 * String constants used as keys for named colors; each value matches its identifier exactly.
 */
using UnityEngine;

/// <summary>
/// Sealed and holds only constants, so it is never meant to be instantiated.
/// </summary>
public sealed class ColorsName
{
	public const string bullet = "bullet";
	public const string ennemy = "ennemy";
	public const string decor = "decor";
	public const string fog = "fog";
	public const string ground = "ground";
	public const string sky1 = "sky1";
	public const string sky2 = "sky2";
	public const string plunger = "plunger";
	public const string ennemyGameOver = "ennemyGameOver";
}
