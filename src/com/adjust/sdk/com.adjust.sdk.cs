/*
 * Declares three enums: JSONBinaryTag for seven kinds of binary JSON value, AdjustEnvironment for
 * Sandbox or Production, and AdjustLogLevel for levels from Verbose to Suppress.
 */
using Il2CppDummyDll;

namespace com.adjust.sdk
{
	/// <summary>
	/// Numbering starts at 1, so a value of 0 matches no named member.
	/// </summary>
	[Token(Token = "0x20003B0")]
	public enum JSONBinaryTag
	{
		[Token(Token = "0x4001117")]
		Array = 0x1,

		[Token(Token = "0x4001118")]
		Class = 0x2,

		[Token(Token = "0x4001119")]
		Value = 0x3,

		[Token(Token = "0x400111A")]
		IntValue = 0x4,

		[Token(Token = "0x400111B")]
		DoubleValue = 0x5,

		[Token(Token = "0x400111C")]
		BoolValue = 0x6,

		[Token(Token = "0x400111D")]
		FloatValue = 0x7
	}

	[Token(Token = "0x20003CB")]
	public enum AdjustEnvironment
	{
		[Token(Token = "0x40011A7")]
		Sandbox = 0x0,

		[Token(Token = "0x40011A8")]
		Production = 0x1
	}

	/// <summary>
	/// Levels also start at 1 and rise from Verbose (1) to Suppress (7).
	/// </summary>
	[Token(Token = "0x20003D0")]
	public enum AdjustLogLevel
	{
		[Token(Token = "0x40011C0")]
		Verbose = 0x1,

		[Token(Token = "0x40011C1")]
		Debug = 0x2,

		[Token(Token = "0x40011C2")]
		Info = 0x3,

		[Token(Token = "0x40011C3")]
		Warn = 0x4,

		[Token(Token = "0x40011C4")]
		Error = 0x5,

		[Token(Token = "0x40011C5")]
		Assert = 0x6,

		[Token(Token = "0x40011C6")]
		Suppress = 0x7
	}
}
