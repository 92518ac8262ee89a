using System;

namespace TalroDor.Internal.TestApp
{
	/// <summary>
	/// The creative-test settings that the test canvas sets and keeps in PlayerPrefs: the colours
	/// ("#RRGGBB", empty for none), the sizes and the switches. This game reads the player's colour
	/// (the selection), the ground's (the board) and the background's (the camera); the others are
	/// other games' features, only kept and shown.
	/// </summary>
	[Serializable]
	public class CreativeTest
	{
		public string topColor = "", bottomColor = "", playerColor = "", opponentColor = "", bgColor = "",
			groundColor = "", wallColor = "", itemColor = "", fogColor = "", waterColor = "";
		public float playerSize = 1, opponentsSize = 1;
		public bool attackPlayer, infiniteBullets, killOpponentOneTouch, multiplePlayerCanGrabItem, noCoins,
			skinDecorEveryTwoLevels, backgroundColors, itemsColors, playersColors, hideDamageText, keepTextures,
			removeBackgrounds, multipleColorsForOpponents, ambientOcclusion, overrideGradientColors,
			overrideBackgroundColors, overridePlayerColors, heavyPhysics;
	}
}
