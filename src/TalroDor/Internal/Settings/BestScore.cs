/*
 * Keeps the best score in PlayerPrefs: Get, bestScore and DOReset all go through value and its one
 * key.
 */
using UnityEngine;

namespace TalroDor.Internal.Settings
{
	public class BestScore : SOSingleton<BestScore>
	{
		const string BinaryPrefs_BestScore = "BinaryPrefs_BestScore";
		
		public static int Get()
		{
			return bestScore;
		}

		public override void INIT()
		{
		}

		public void DOReset()
		{
			bestScore = 0;
		}

		public static int bestScore
		{
			get
			{
				return value;

			}
			set
			{
				BestScore.value = value;
			}
		}

		public static int value
		{
			get
			{
				// Enabling the asset sets the instance this needs; a key never saved reads as 0.
				return instance.GetInt(BinaryPrefs_BestScore);
			}
			set
			{
				instance.SetInt(BinaryPrefs_BestScore, value);
			}
		}

	}
}
