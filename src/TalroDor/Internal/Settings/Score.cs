/*
 * Keeps the score in PlayerPrefs: Get, score and DOReset all go through value and its one key.
 */
using UnityEngine;

namespace TalroDor.Internal.Settings
{
	public class Score : SOSingleton<Score>
	{
		const string BinaryPrefs_Score = "BinaryPrefs_Score";
		[System.NonSerialized]
		public int m_score;
		public static int Get()
		{
			return score;
		}

		public override void INIT()
		{
		}

		public void DOReset()
		{
			score = 0;
		}

		public static int score
		{
			get
			{
				return value;
			}
			set
			{
				Score.value = value;
			}
		}

		
		public static int value
		{
			get
			{
				// Enabling the asset sets the instance this needs; a key never saved reads as 0.
				return instance.GetInt(BinaryPrefs_Score);
			}
			set
			{
				instance.SetInt(BinaryPrefs_Score, value);
			}
		}
	}
}
