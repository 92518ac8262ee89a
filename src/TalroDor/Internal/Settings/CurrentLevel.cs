using UnityEngine;

namespace TalroDor.Internal.Settings
{
	[System.Serializable]
	public class CurrentLevel : SOSingleton<CurrentLevel>
	{
		[SerializeField]
		GlobalPlayerPrefsInt m_currentLevel;

		/// <summary>
		/// Static shortcut that needs the asset loaded, since it reads through instance.
		/// </summary>
		public static int Get()
		{
			return instance.currentLevel;
		}

		public override void INIT()
		{
		}

		/// <summary>
		/// Goes through the property, so the reset is written to m_currentLevel.
		/// </summary>
		public void DOReset()
		{
			currentLevel = 0;
		}
		
		[SerializeField] GlobalPlayerPrefsInt levelProgression;
		public void SetLevelProgression(int level)
		{
			levelProgression.value = level;
		}
		
		public int GetLevelProgression()
		{
			return levelProgression.value;
		}
		
		int temp;
		/// <summary>
		/// No cache in this asset: every read and write goes straight to m_currentLevel.
		/// </summary>
		public int currentLevel
		{
			get
			{
				return m_currentLevel.value;
			}
			set
			{
				
				m_currentLevel.value = value;
				OnLevelIndexUpdated.Invoke();
			}
		}

		/// <summary>
		/// Raised when the level index changes; a registered listener also runs at once.
		/// </summary>
		public readonly LevelEvent OnLevelIndexUpdated = new LevelEvent();

		public readonly LevelEvent OnProgressionCompleted = new LevelEvent();

		/// <summary>
		/// The level numbers shown to the player count from 1, the stored index from 0.
		/// </summary>
		public string GetCurrentLevelString()
		{
			return (currentLevel + 1).ToString();
		}

		public string GetNextLevelString()
		{
			return (currentLevel + 2).ToString();
		}
	}
}
