/*
 * Declares analytics contracts and one settings asset. IMetaCollectorAnalytics raises an event
 * when a Pack is collected and another when an Item is collected with its pack and amount, and
 * each event carries a source string. IMetaRVAnalytics raises onRVCompleted and exposes the
 * video's RewardedVideoType, module name, opening source, id and reward. CalroRexSettingsData
 * holds a single IsAnalyticsEnable switch.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.QuaroVik
{
	[Token(Token = "0x20002D8")]
	public interface IMetaCollectorAnalytics : IAnalyticsObservable
	{
		[Token(Token = "0x1400002D")]
		event PackEvent packCollected;

		[Token(Token = "0x1400002E")]
		event ItemCollectEvent itemCollected;
	}

	[Token(Token = "0x20002D9")]
	public delegate void PackEvent(Pack pack, string source);

	[Token(Token = "0x20002DA")]
	public delegate void ItemCollectEvent(Item item, Pack pack, int _amount, string source);

	/// <summary>
	/// Other is 0, so a field of this type that has not been set reads as Other.
	/// </summary>
	[Token(Token = "0x20002DD")]
	[Serializable]
	public enum RewardedVideoType
	{
		[Token(Token = "0x4000DEF")]
		Other = 0x0,

		[Token(Token = "0x4000DF0")]
		MultiplyReward = 0x1,

		[Token(Token = "0x4000DF1")]
		Revive = 0x2,

		[Token(Token = "0x4000DF2")]
		SkipLevel = 0x3,

		[Token(Token = "0x4000DF3")]
		BoostAtStart = 0x4,

		[Token(Token = "0x4000DF4")]
		GetReward = 0x5
	}

	[Token(Token = "0x20002DE")]
	public interface IMetaRVAnalytics : IAnalyticsObservable
	{
		[Token(Token = "0x1400002F")]
		event RVEvent onRVCompleted;

		/// <summary>
		/// RVType can be set as well as read, unlike the other members of this interface.
		/// </summary>
		[Token(Token = "0x170001DA")]
		RewardedVideoType RVType
		{
			[Token(Token = "0x6001065")]
			get;
			[Token(Token = "0x6001066")]
			set;
		}

		/// <summary>
		/// The module that showed the video and where it was opened from.
		/// </summary>
		string ModuleName { get; }
		string OpenningSource { get; }
		string ModuleOpenId { get; }

		/// <summary>
		/// What the video gave: a pack, or an item and its quantity; null when it gave none.
		/// </summary>
		Pack RewardPack { get; }
		Item RewardItem { get; }
		int RewardQuantity { get; }
	}

	/// <summary>
	/// A listener reads the type, names and reward from the metaRV argument it receives.
	/// </summary>
	[Token(Token = "0x20002DF")]
	public delegate void RVEvent(IMetaRVAnalytics metaRV, bool _value);

	[Token(Token = "0x20002E7")]
	[CreateAssetMenu(fileName = "CalroRexSettings", menuName = "TalraTia/CalroRex/Settings")]
	public class CalroRexSettingsData : ScriptableObject
	{
		[Token(Token = "0x4000DFB")]
		[FieldOffset(Offset = "0x18")]
		public bool IsAnalyticsEnable;
	}
}
