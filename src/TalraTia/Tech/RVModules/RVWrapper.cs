/*
 * Puts rewarded-video modules on one shared canvas and takes them down again. A module is picked
 * by GameObject name, list index or reference; the name and index routes log an Enter event and
 * then call Show(RVModule). That call shows the module only if it reports itself showable, then
 * turns the canvas on and the toggle objects off. Hide reverses this and clears the shared
 * RVModule.callback; modules reach it through the two static delegates Start assigns.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using DG.Tweening;
using TMPro;
using UnityEngine;
using TalroDor.Internal.UI;
using TalroDor.Internal.Settings;
using TalraTia.Tech.Items;
using TalraTia.Tool.QuaroVik;
using Random = UnityEngine.Random;

namespace TalraTia.Tech.RVModules
{
	public class RVWrapper : MetaScopeSingletonMB<RVWrapper>
	{
		public override bool VisibilityState { 
			get => canvas.activeSelf;
		}
		public override string ModuleName => "RVWrapper";

		public GameObject canvas;
		
		public List<GameObject> objectToToggle;

		public List<RVModule> rvModules;
		public RVModule rvModuleAuthorized;

		public RectTransform CoinParent;
		public RectTransform CoinDestination;
		
		/// <summary>
		/// Has no directory or extension, so Path.GetFileNameWithoutExtension returns it unchanged
		/// and analytics reports it as the source.
		/// </summary>
		private const string inGameButtonCallerFilePath = "In Game Button";

		/// <summary>
		/// The modules tell the hub when their video could not start, and when they are done.
		/// </summary>
		private void Start()
		{
			OnStartRVModule = (_success, _message) => { if (!_success) Hide(); };
			OnEndRVModule = _message => Hide();
		}

		public void ShowFromIGButton(int _index)
		{
			var _scriptApi = ScriptApi.Instance;
			
			// The script API's two button types map to modules 0 and 1; any other index shows
			// nothing.
			if (_scriptApi.IGButton_addIGButton_type == _index)
			{
				Show(0, inGameButtonCallerFilePath);
			}
			else if (_scriptApi.IGButton_addIGButton_type2 == _index)
			{
				Show(1, inGameButtonCallerFilePath);
			}
		}

		public void ShowFromIGButton(string _name)
		{
			Show(_name, inGameButtonCallerFilePath);
		}
		
		/// <summary>
		/// CallerFilePath fills in the caller's source path; only its bare file name is logged. The
		/// loop has no break, so every module with that name is shown, and an unknown name does
		/// nothing.
		/// </summary>
		public void Show(string _name, [CallerFilePath] string callerFilePath = "")
		{
			var _path = Path.GetFileNameWithoutExtension(callerFilePath);
			
			foreach (var _rv in rvModules)
			{
				if (_rv.name != _name)
					continue;
				
				AAAnalytics.TrackCustomEvent(DesignEvents.AdMob.CustomRV.Enter, new Dictionary<string, object> { { MetaAnalyticsHelper.Source, _path } });
				Show(_rv, callerFilePath);
			}
		}

		public void Show(int _index, [CallerFilePath] string callerFilePath = "")
		{
			var _path = Path.GetFileNameWithoutExtension(callerFilePath);
			int _i = 0;
			
			foreach (var _rv in rvModules)
			{
				// Counts positions up to _index; for _index 2, modules 0 and 1 are skipped. An
				// out-of-range index shows and logs nothing.
				if (_i != _index)
				{
					++_i;
					continue;
				}
				AAAnalytics.TrackCustomEvent(DesignEvents.AdMob.CustomRV.Enter, new Dictionary<string, object> { { MetaAnalyticsHelper.Source, _path } });
				Show(_rv, callerFilePath);
				break;
			}
		}

		public void Show(RVModule _rvModule, [CallerFilePath] string callerFilePath = "")
		{
			if (_rvModule.CheckIfShowable())
			{
				_rvModule.Show();
				canvas.SetActive(true);
				// Hidden while the canvas is up; Hide turns them back on.
				objectToToggle.ForEach(_o => _o.SetActive(false));
				OnShow(Path.GetFileNameWithoutExtension(callerFilePath));
			}
			else
			{
				var _path = Path.GetFileNameWithoutExtension(callerFilePath);
				
				// Unshowable modules are only logged, with a separate event name for MagicChest
				// callers.
				if (_path == "MagicChest")
					AAAnalytics.TrackCustomEvent(DesignEvents.AdMob.MagicChest.rvUnavailableAdmob, new Dictionary<string, object> { { MetaAnalyticsHelper.Source, _path } });
				else
					AAAnalytics.TrackCustomEvent(DesignEvents.AdMob.CustomRV.rvUnavailableAdmob, new Dictionary<string, object> { { MetaAnalyticsHelper.Source, _path } });
			}
		}

		private void HideRvModules()
		{
			foreach (var _rvModule in rvModules)
			{
				_rvModule.Hide();
			}
		}
		
		public void Hide()
		{
			// A null callback is logged as a turn-down. It is cleared at the end, so a later Hide
			// logs a turn-down unless a new callback is set.
			if (RVModule.callback == null)
				AAAnalytics.TrackCustomEvent(DesignEvents.AdMob.RvTurnDown);
			else
				AAAnalytics.TrackCustomEvent(DesignEvents.AdMob.PackRequested);
			
			// With an authorized module set, only that one is hidden; otherwise every listed
			// module is.
			if (rvModuleAuthorized == null)
			{
				HideRvModules();
			}
			else
			{
				rvModuleAuthorized.Hide();
			}
			canvas.SetActive(false);
			objectToToggle.ForEach(_o => _o.SetActive(true));
			OnHide();
			
			RVModule.callback = null;
		}

		public void ExternalCurrencyAnimation(Currency currency, int quantity)
		{
			currency.Collect(quantity);
		}
		
        /// <summary>
        /// The game's own coins: they fly from the coin parent to their destination, and count as
        /// they land.
        /// </summary>
        public void InternalCurrencyAnimation(int quantity)
		{
			RewardManager.ForceCoinsEarned(quantity);
			RewardManager.SpawnUICoins(CoinParent, CoinDestination, CoinParent, null);
		}

		public delegate void StartRVModule(bool _success, string _message = ""); 
        
		/// <summary>
		/// Null until Start assigns it; modules invoke these delegates without a null check, so a
		/// call before Start would throw.
		/// </summary>
		public static StartRVModule OnStartRVModule;

		public delegate void EndRVModule(string _message = ""); 
        
		public static EndRVModule OnEndRVModule;
    }
}
