using System;
using System.Collections.Generic;
using UnityEngine;
using TalroDor.Internal;
using TalraTia.Tech.Items;
using TalraTia.Tool.QuaroVik;
using Item = TalraTia.Tech.Items.Item;

namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// A screen of the RV hub that gives a reward for a rewarded video. The hub shows it when it is
	/// showable (a video is ready); the player's Play shows the video; once it is watched the module
	/// completes (Complete), then OnRVCompleted; closing it (Close) gives the reward won, once.
	/// Its listeners follow its state.
	/// </summary>
	public class RVModule : AnalyticsMonoBehaviour, IRVModule, IMetaRVAnalytics
	{
		/// <summary>
		/// What closing the module does with the reward a watched video won; null while no video was
		/// watched, so the hub tells a turn-down from a pack requested. The hub clears it.
		/// </summary>
		public static Action callback;

		public string moduleName;
		[SerializeField] private RewardPicker rewardPicker;
		public List<RVModuleListener> listeners = new List<RVModuleListener>();

		/// <summary>
		/// The pack the module's suites pay (the wheel of fortune's).
		/// </summary>
		public Package root;

		/// <summary>
		/// The reward the last watched video won.
		/// </summary>
		public Reward reward;

		public RVModuleData data = new RVModuleData();

		public event StateChangeEvent OnStateChanged;
		public event RVEvent onRVCompleted;

		public RewardPicker RewardPicker => rewardPicker;
		public RVModuleState State { get; private set; } = RVModuleState.Hidden;
		public List<Reward> Rewards => rewardPicker.Config.rewardCandidates.ConvertAll(_c => _c.reward);

		public RewardedVideoType RVType { get; set; } = RewardedVideoType.GetReward;
		public string ModuleName => moduleName;
		public string OpenningSource => RVWrapper.Instance.OpenningSource;
		public string ModuleOpenId => OpenningSource;
		public Pack RewardPack => reward;
		public Item RewardItem => reward?.content[0].item;
		public int RewardQuantity => reward?.content[0].amount ?? 0;

		protected virtual void Start()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual bool CheckIfShowable() => AASauce.IsRewardedVideoAvailable();

		/// <summary>
		/// Asks the hub to show the module.
		/// </summary>
		public void SendMessageDisplay() => RVWrapper.Instance.Show(this);

		public void Show()
		{
			reward = null;
			callback = null;
			gameObject.SetActive(true);
			SetState(RVModuleState.Idle);
			OnShow();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			SetState(RVModuleState.Hidden);
			OnHide();
		}

		public virtual void OnShow()
		{
		}

		public virtual void OnHide()
		{
		}

		public virtual void Play() => Distribute();

		/// <summary>
		/// Shows the rewarded video, one a showing: watched, the module completes, then
		/// OnRVCompleted; otherwise OnRVFailed.
		/// </summary>
		protected void Distribute()
		{
			if (State != RVModuleState.Idle)
				return;
			SetState(RVModuleState.Playing);
			AASauce.ShowRewardedVideo(_watched =>
			{
				if (!_watched)
				{
					OnRVFailed();
					return;
				}
				Complete();
				OnRVCompleted();
			}, moduleName);
		}

		public virtual void Complete()
		{
			callback = () => reward.Collect(1);
			SetState(RVModuleState.Complete);
		}

		protected virtual void OnRVCompleted()
		{
			onRVCompleted?.Invoke(this, true);
		}

		protected virtual void OnRVFailed()
		{
			SetState(RVModuleState.Idle);
		}

		/// <summary>
		/// Gives the reward won, if any, and closes the hub.
		/// </summary>
		public void Close()
		{
			callback?.Invoke();
			RVWrapper.OnEndRVModule();
		}

		private void SetState(RVModuleState _state)
		{
			State = _state;
			OnStateChanged?.Invoke(_state);
		}
	}
}
