using System;
using UnityEngine;
using TalroDor.Internal.ABTests;
using CyveBex.Internal;
using CyveBex.Internal.Analytics;
using System.Collections.Generic;
using GameAnalyticsSDK;

namespace TalroDor.Internal.Settings
{
	/// <summary>
	/// One component instance is shared through the static instance field below; the event methods
	/// that are static need no reference to a component.
	/// </summary>
	public class AAAnalytics : MonoBehaviour
	{

		#region public variables

		//----------- MODEL --------------

		//-----Analytics Helpers
		public GlobalPlayerPrefsInt GAME_COUNT;
		public GlobalPlayerPrefsInt GAME_START;
		public static AAAnalytics instance;
		public static string UNIQUEID;

		/// <summary>
		/// The Resources path of the prefab AASauce loads this component from.
		/// </summary>
		public const string fileName = "AAAnalytics";

		/// <summary>
		/// The keys of the ad events' properties.
		/// </summary>
		public const string placementName = "placement";
		public const string success = "success";

		public bool enableAnalytics = true;


		/// <summary>
		/// The games finished on this device, kept in GAME_COUNT.
		/// </summary>
		public int gameCount
		{
			get { return GAME_COUNT.value; }
			set { GAME_COUNT.value = value; }
		}

		#endregion

		#region Private Fields

		private const string TAG = "AAAnalytics";
		private const string PrefsLaunchCount = "AASauce_AppLaunchCount";
		private const string PrefsHighScore = "AASauce_HighScore";
		private static readonly int[] GameCountsToTrackOnTenjin;


        private static bool _forcedMixpanelInit;

        private static string[] _runningAbTests;

        private static bool _staticFlag;

		#endregion

		private int gameStart => GAME_START.value;

		private void Awake()
		{
		}

		/// <summary>
		/// Starts the analytics session: this component becomes the shared instance and the
		/// session is counted. AASauce calls it at every load of the game scene; the session
		/// starts at the first.
		/// </summary>
		public void Init()
		{
			if (instance == this) return;
			instance = this;
			AAPlayerPrefs.SESSION_ID++;
			GameAnalytics.Initialize();
		}

		public void AppPause(bool pauseStatus)
		{
			TrackCustomEvent(pauseStatus ? "app_pause" : "app_resume");
		}


		private AAABTests abTests => null;

		#region event launcher



		private static bool HasGameStarted
		{
			get { return false; }
			set {}
		}

        #region Cross Promo

        public static void OnClickedCrossPromo(string thisGame, string gameClicked)
        {
        }

        public static void OnShowCrossPromo(string thisGame, string gameShowed)
        {
        }
       

        #endregion

        #region Game events

        /// <summary>
        /// A level starts: the games started are counted and the level's progression starts.
        /// currentLevel is the level's index, from 0, as in the level end; the progression is
        /// named by the level's number.
        /// </summary>
        public void OnGameStarted(int currentLevel)
        {
            GAME_START.value = gameStart + 1;
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "level_" + (currentLevel + 1));
        }

        /// <summary>
        /// eventProperties may be left out, and it is then null rather than an empty dictionary.
        /// </summary>
        public void OnGameFinished(int currentLevel, bool levelComplete, int score, Dictionary<string, object> eventProperties = null)
        {
            gameCount++;
            OnGamePlayed?.Invoke(gameCount, levelComplete);
            GameAnalytics.NewProgressionEvent(levelComplete ? GAProgressionStatus.Complete : GAProgressionStatus.Fail,
                "level_" + (currentLevel + 1), score, eventProperties);
        }

		#endregion

		#region transactions events

		/// <summary>
		/// Called with only a name, type is "custom" and eventProperties is null.
		/// </summary>
		public static void TrackCustomEvent(string eventName, Dictionary<string, object> eventProperties = null,
			string type = "custom")
		{
			GameAnalytics.NewDesignEvent(type + ":" + eventName, eventProperties);
		}

		/// <summary>
		/// The placement and the result are in eventProperties.
		/// </summary>
		public static void FullScreenShown(Dictionary<string, object> eventProperties, bool isSuccess)
		{
			TrackCustomEvent("fs_shown", eventProperties, "ads");
		}

		public static void RewardedShown(Dictionary<string, object> eventProperties, bool isSuccess, string placement)
		{
			TrackCustomEvent("rv_shown", eventProperties, "ads");
		}

		#endregion

      
		#endregion

		/// <summary>
		/// A delegate field is null until a handler subscribes, so invoke it with a null check.
		/// </summary>
		public System.Action<int,bool> OnGamePlayed;
	}
}
