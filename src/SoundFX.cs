/*
 * String keys for sound effects, 31 constants listed in alphabetical order, with each value
 * identical to its identifier so the key can be written or searched as text.
 */
using UnityEngine;

/// <summary>
/// Only const members, so values are compiled into each caller and the class is never instantiated.
/// </summary>
public sealed class SoundFX
{
	/// <summary>
	/// Renaming a value means every stored or serialized copy of the old string stops matching.
	/// </summary>
	public const string SOUND_AHH = "SOUND_AHH";
	public const string SOUND_BEEP_321 = "SOUND_BEEP_321";
	public const string SOUND_BEEP_START = "SOUND_BEEP_START";
	public const string SOUND_BHOOS = "SOUND_BHOOS";
	public const string SOUND_BOOSTER = "SOUND_BOOSTER";
	public const string SOUND_BREAK_LEG = "SOUND_BREAK_LEG";
	public const string SOUND_CANNON = "SOUND_CANNON";
	public const string SOUND_CHECKPOINT = "SOUND_CHECKPOINT";
	public const string SOUND_CLAP = "SOUND_CLAP";
	public const string SOUND_CLAP_AND_CHEERS = "SOUND_CLAP_AND_CHEERS";
	public const string SOUND_CLAP_BONUS_CHESS_END = "SOUND_CLAP_BONUS_CHESS_END";
	public const string SOUND_CLICK = "SOUND_CLICK";
	public const string SOUND_COIN = "SOUND_COIN";
	public const string SOUND_FANFARE = "SOUND_FANFARE";
	public const string SOUND_GET_KEY_IN_GAME = "SOUND_GET_KEY_IN_GAME";
	public const string SOUND_IMPACT = "SOUND_IMPACT";
	public const string SOUND_JUMP = "SOUND_JUMP";
	public const string SOUND_LOSER = "SOUND_LOSER";
	public const string SOUND_OHH = "SOUND_OHH";
	/// <summary>
	/// The UI key sounds come in one, two and three note variants.
	/// </summary>
	public const string SOUND_ONE_NOTE_UI_KEY = "SOUND_ONE_NOTE_UI_KEY";
	public const string SOUND_PAPER = "SOUND_PAPER";
	public const string SOUND_SHOT_BULLET = "SOUND_SHOT_BULLET";
	public const string SOUND_STEP = "SOUND_STEP";
	public const string SOUND_STOMP = "SOUND_STOMP";
	/// <summary>
	/// Kept in alphabetical place, not next to the one and two note variants.
	/// </summary>
	public const string SOUND_THREE_NOTES_UI_KEY = "SOUND_THREE_NOTES_UI_KEY";
	public const string SOUND_TOO_BAD = "SOUND_TOO_BAD";
	public const string SOUND_TWO_NOTES_UI_KEY = "SOUND_TWO_NOTES_UI_KEY";
	public const string SOUND_UNLOCK_CHESS = "SOUND_UNLOCK_CHESS";
	public const string SOUND_UPGRADE = "SOUND_UPGRADE";
	public const string SOUND_WEE = "SOUND_WEE";
	public const string SOUND_YEAH = "SOUND_YEAH";
}
