/*
 * Declares the data and contracts for picking Reward values, and for modules built on such a
 * picker. Candidate pairs a reward with a weight. IRewardPicker builds its candidates minus any
 * exclusions, then picks one reward or several, and can remove each pick from the candidates.
 * IRVModule exposes its picker, an RVModuleState and Play. StateChangeEvent carries a state, and
 * DisplayPair ties a GameObject to a state. RewardPickerOverrides is an asset that holds a list of
 * PickingException entries.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using TalraTia.Tech.Items;
using OptionalAttribute = System.Runtime.InteropServices.OptionalAttribute;

namespace TalraTia.Tech.RVModules
{
	[Token(Token = "0x2000342")]
	[Serializable]
	public class Candidate
	{
		[Token(Token = "0x4000F85")]
		[FieldOffset(Offset = "0x10")]
		public Reward reward;

		[Token(Token = "0x4000F86")]
		[FieldOffset(Offset = "0x18")]
		public float weight;
	}

	[Token(Token = "0x2000346")]
	public interface IRVModule
	{
		[Token(Token = "0x17000212")]
		RewardPicker RewardPicker
		{
			[Token(Token = "0x60012D4")]
			get;
		}

		[Token(Token = "0x17000213")]
		RVModuleState State
		{
			[Token(Token = "0x60012D5")]
			get;
		}

		[Token(Token = "0x60012D6")]
		void Play();
	}

	[Token(Token = "0x2000345")]
	public interface IRewardPicker
	{
		[Token(Token = "0x17000211")]
		RewardPickerData Config
		{
			[Token(Token = "0x60012CF")]
			get;
		}

		[Token(Token = "0x60012D0")]
		void ResetPickedCandidates();

		/// <summary>
		/// Callers may leave out _exclusions, because it is marked Optional, and C# then passes
		/// null.
		/// </summary>
		[Token(Token = "0x60012D1")]
		void SetupCandidates([Optional] List<Reward> _exclusions);

		[Token(Token = "0x60012D2")]
		Reward PickOne(bool _removePickedElement = false);

		/// <summary>
		/// Returns the picks as an array; _count sets how many are asked for, and
		/// _removePickedElement works as in PickOne.
		/// </summary>
		[Token(Token = "0x60012D3")]
		Reward[] Pick(int _count, bool _removePickedElement = false);
	}

	[Token(Token = "0x2000343")]
	[CreateAssetMenu(fileName = "RewardPickerOverrides", menuName = "TalraTia/RV module/Overrides")]
	public class RewardPickerOverrides : ScriptableObject
	{
		[Token(Token = "0x4000F87")]
		[FieldOffset(Offset = "0x18")]
		public List<PickingException> list;
	}

	[Token(Token = "0x2000344")]
	[Serializable]
	public struct PickingException
	{
		[Token(Token = "0x4000F88")]
		[FieldOffset(Offset = "0x0")]
		public int showCount;

		[Token(Token = "0x4000F89")]
		[FieldOffset(Offset = "0x4")]
		public int pickCount;

		[Token(Token = "0x4000F8A")]
		[FieldOffset(Offset = "0x8")]
		public Reward reward;

		[Token(Token = "0x4000F8B")]
		[FieldOffset(Offset = "0x10")]
		public bool isInclusive;
	}

	[Token(Token = "0x200034D")]
	public delegate void StateChangeEvent(RVModuleState _state);

	/// <summary>
	/// Idle is 0, so a field that has not been set reads as Idle.
	/// </summary>
	[Token(Token = "0x200034E")]
	[Flags]
	public enum RVModuleState
	{
		[Token(Token = "0x4000FB3")]
		Idle = 0x0,

		[Token(Token = "0x4000FB4")]
		Playing = 0x1,

		[Token(Token = "0x4000FB5")]
		Complete = 0x2,

		[Token(Token = "0x4000FB6")]
		Hidden = 0x3
	}

	/// <summary>
	/// Serializable, so pairs of a GameObject root and the state it belongs to can be filled in
	/// through the inspector.
	/// </summary>
	[Token(Token = "0x2000350")]
	[Serializable]
	public class DisplayPair
	{
		[Token(Token = "0x4000FB9")]
		[FieldOffset(Offset = "0x10")]
		public GameObject root;

		[Token(Token = "0x4000FBA")]
		[FieldOffset(Offset = "0x18")]
		public RVModuleState state;
	}
}
