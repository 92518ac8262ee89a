/*
 * Keeps game-wide settings in one asset reached through instance, among them the levels from which
 * the home button and the daily challenges show, and the board prefab.
 */
using TalroDor.Internal.Settings;
using System;
using UnityEngine;
using TalroDor.Internal.TestApp;
using TalroDor.FillShikaku;
using DG.Tweening;
using TalroDor.Internal;

[CreateAssetMenu(fileName = "_____________GlobalVariables", menuName = "AA/GlobalVariables")]
public class GlobalVariables : SOSingleton<GlobalVariables>
{
	public int levelShowHomeButton;

	public int levelStartDailyChallenge;

	public bool freshStart;

	public GameMode gameMode;

	[SerializeField]
	public ABTestName abTestName;

	public Material skyboxMat;

	public CreativeTestCanvas Canvas_Creative_Test_App;

	public bool clearTheme;

	public bool blackSelection;

	public bool moreHaptics;

	/// <summary>
	/// Not serialized, so it lives only in memory and is not saved with the asset.
	/// </summary>
	[NonSerialized]
	public int lastScore;

	public Board boardPrefab;

	public override void INIT()
	{
	}
}
