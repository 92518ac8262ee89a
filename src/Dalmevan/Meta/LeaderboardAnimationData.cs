/*
 * Leaderboard animation settings, kept as an asset made from the editor menu: how long the tab
 * scrolls to a new rank, and the points the player's slot gains.
 */
using System;
using UnityEngine;

namespace Dalmevan.Meta
{
	[CreateAssetMenu(menuName = "Dalmevan/Leaderboard/LeaderboardAnimationData", fileName = "LeaderboardAnimationData")]
	public class LeaderboardAnimationData : ScriptableObject
	{
		[Tooltip("Seconds the leaderboard tab takes to scroll to the player's new rank")]
		public float scrollAnimationTime = 1f;
		/// <summary>
		/// Set at creation so a new asset holds its nested settings from the start.
		/// </summary>
		public PlayerAnimationData PlayerData = new PlayerAnimationData();

		[Serializable]
		public class PlayerAnimationData
		{
			[Tooltip("Points added to the player's score when the player's slot animates")]
			public int ScoreIncrease;
		}
	}
}
