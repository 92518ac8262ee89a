using TalroDor.Internal.UI;
using UnityEngine;

namespace TalroDor.Internal.Settings.UI
{
	[CreateAssetMenu(fileName = "_____________MenuManagerSettings", menuName = "AA/MenuManagerSettings")]
	public class MenuManagerSettings : SOSingleton<MenuManagerSettings>
	{
		/// <summary>
		/// As written, each of these getters returns default(bool), so it reads false whatever
		/// PROGRESSION_BAR_TYPE or the GlobalBool fields hold.
		/// </summary>
		public bool IS_NOTHING
		{
			get
			{
				return default(bool);
			}
		}

		public bool IS_BAR
		{
			get
			{
				return default(bool);
			}
		}

		public bool IS_BAR_RACE
		{
			get
			{
				return default(bool);
			}
		}

		public bool IS_BAR_ICON
		{
			get
			{
				return default(bool);
			}
		}

		public bool IS_GRID
		{
			get
			{
				return default(bool);
			}
		}

		private bool _displayTextLevel
		{
			get
			{
				return default(bool);
			}
		}

		public bool _displayTextScore
		{
			get
			{
				return default(bool);
			}
		}

		private bool _showProgressBarSettings
		{
			get
			{
				return default(bool);
			}
		}

		private bool _showProgressBarRaceSettings
		{
			get
			{
				return default(bool);
			}
		}

		private bool _showProgressBarGridSettings
		{
			get
			{
				return default(bool);
			}
		}

		private bool _showProgressBarIconSettings
		{
			get
			{
				return default(bool);
			}
		}

		private bool _showGridBonusSettings
		{
			get
			{
				return default(bool);
			}
		}

		public override void INIT()
		{
		}

		public string bandeauBonusText;

		public PROGRESSION_BAR_TYPE progressionBarType;

		public GlobalBool USE_GRID_STEP_BONUS;

		/// <summary>
		/// The initializer of 3 applies only to newly created assets. A value already saved on an
		/// existing asset overrides it.
		/// </summary>
		public float waitForNextButtonOrNoThanks = 3f;

		/// <summary>
		/// These fields reference separate settings assets, so edits made through them change those
		/// shared assets rather than a nested copy.
		/// </summary>
		public ProgressBarSettings progressBarSettings;

		public ProgressBarRaceSettings progressBarRaceSettings;

		public ProgressBarGridSettings progressBarGridSettings;

		public ProgressBarIconSettings progressBarIconSettings;

		public GridBonusSettings gridBonusSettings;

		public ITextScoreInGame textScoreInGameUiPrefab;

		public bool showProgressionWhenGameHasStarted;

		public GlobalBool displayTextLevel;

		public GlobalBool displayTextScore;

		public bool animScaleButton;

		public LevelManager _LevelManager;

		/// <summary>
		/// Ease of the level bar's step, when it is not looping.
		/// </summary>
		public DG.Tweening.Ease debounceAnimCurve = DG.Tweening.Ease.OutBack;

		/// <summary>
		/// Colours of the grid of steps: the line, the steps not reached and the steps reached.
		/// </summary>
		public Color colorLineBackground = Color.white;

		public Color colorCircleStart = Color.gray;

		public Color colorOutlineStart = Color.gray;

		public Color colorCircleProgression = Color.green;

		public Color colorOutlineProgression = Color.green;

		/// <summary>
		/// Texts of the grid's last step; left null, the grid shows its own.
		/// </summary>
		public string bossCongratulations;

		public string bossCongratulationsNextLevel;

		public GlobalVector3 scaleStars;

		public StarPanelSettings starPanelSettings;

		/// <summary>
		/// Offline earnings: the time away counted, at most this many minutes, and the factor on
		/// the coins earned in it.
		/// </summary>
		public OfflineRewardSettings offlineReward = new OfflineRewardSettings();

		[System.Serializable]
		public class OfflineRewardSettings
		{
			public int maxEarnOfflineTimeMinute = 120;
			public float coefCoins = 1f;
		}
	}
}
