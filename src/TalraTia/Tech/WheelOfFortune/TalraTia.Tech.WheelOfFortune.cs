using Il2CppDummyDll;
using TMPro;
using UnityEngine;

namespace TalraTia.Tech.WheelOfFortune
{
	/// <summary>
	/// Ease is kept as a plain int, so the inspector sets it by number, not by name.
	/// </summary>
	[Token(Token = "0x200032B")]
	[CreateAssetMenu(fileName = "WheelOfFortuneSequence", menuName = "TalraTia/Wheel of fortune/Sequence")]
	public class WheelOfFortuneSequenceData : ScriptableObject
	{
		[Token(Token = "0x4000F12")]
		[FieldOffset(Offset = "0x18")]
		public int ease;

		[Token(Token = "0x4000F13")]
		[FieldOffset(Offset = "0x20")]
		public AnimationCurve curve;

		[Token(Token = "0x4000F14")]
		[FieldOffset(Offset = "0x28")]
		public float duration;

		/// <summary>
		/// Rotation is an int, so only whole values can be set.
		/// </summary>
		[Token(Token = "0x4000F15")]
		[FieldOffset(Offset = "0x2C")]
		public int rotation;
	}

	/// <summary>
	/// Only sizeInPixel names its unit; the three offsets state none.
	/// </summary>
	[Token(Token = "0x200032C")]
	[CreateAssetMenu(fileName = "WheelOfFortuneVisual", menuName = "TalraTia/Wheel of fortune/Visual")]
	public class WheelOfFortuneVisualData : ScriptableObject
	{
		[Token(Token = "0x4000F16")]
		[FieldOffset(Offset = "0x18")]
		public float sizeInPixel;

		[Token(Token = "0x4000F17")]
		[FieldOffset(Offset = "0x1C")]
		public float sliceOffset;

		[Token(Token = "0x4000F18")]
		[FieldOffset(Offset = "0x20")]
		public float sliceIconsOffset;

		[Token(Token = "0x4000F19")]
		[FieldOffset(Offset = "0x24")]
		public float sliceTextsOffset;

		/// <summary>
		/// What the wheel and its slices show: the background before and after a spin and the
		/// reward's colour; the slices' overlay opacity and colour, label font and colour, their two
		/// alternating colours, and the icon of a reward that has none.
		/// </summary>
		public Sprite backgroundBeforeSpin, backgroundAfterSpin;
		public Color rewardColor;
		public float OpacityOverlay;
		public Color ColorOverlay;
		public TMP_FontAsset Font;
		public Color ColorLabel, ColorOne, ColorTwo;
		public Sprite SpriteFallback;
	}
}
