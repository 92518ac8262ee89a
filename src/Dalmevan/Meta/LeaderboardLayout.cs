using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Dalmevan.Meta
{
	public class LeaderboardLayout : MonoBehaviour
	{
		public event Action<int> rankProgressionProcessed;
		public event Action rankUpdated;

		[SerializeField] private RectTransform _slotParent;
		public RectTransform SlotParent => _slotParent;

		[SerializeField] private LeaderboardData _leaderboardData;
		public LeaderboardData LeaderboardData => _leaderboardData;

		[SerializeField] public LeaderboardRankData _leaderboardRankData;

		[SerializeField] private LeaderboardAnimationData _leaderboardAnimationData;

		private LeaderboardAnalytics _analytics;
		private CancellationTokenSource _animationCancelSource;

		public bool IsAnimating { get; private set; }

		private LeaderboardLayoutAnimation _layoutAnimation;
		private LeaderboardLayoutUI _layoutUI;
		private LeaderboardPlayerInfo _playerInfo;
		private LeaderboardRankLogic _rankLogic;

		// Used to determine the next animation direction (true => going forward, false => going backward)
		private bool _goingForward;

		private void Awake()
		{
			// Views
			_layoutAnimation = new LeaderboardLayoutAnimation(this);
			_layoutUI = new LeaderboardLayoutUI(this);

			// Controllers
			_playerInfo = new LeaderboardPlayerInfo();
			// Rows are sorted by ascending score, so analytics gets the lowest-scoring row first.
			var orderedRows = _layoutUI.GetRows().OrderBy(r => r.Data.Score).ToList();
			_analytics = new LeaderboardAnalytics(LeaderboardData, _playerInfo, orderedRows);
			_rankLogic = new LeaderboardRankLogic(_leaderboardRankData);
		}

		private void OnDestroy()
		{
			if (_animationCancelSource != null)
			{
				_animationCancelSource.Cancel();
				_animationCancelSource.Dispose();
			}
		}

		public void SetPlayerInfo(string playerName, Sprite playerFlag)
		{
			// The score comes from the serialized leaderboard data, not from a caller.
			_playerInfo.Setup(_leaderboardData.PlayerInfo.Score, playerName, playerFlag);
		}

		public int GetPlayerRank()
		{
			return _playerInfo.Rank;
		}

		/// <summary>
		/// Get the next rank (1 to 100) based on a score.
		/// </summary>
		/// <param name="previousScore">The previous score.</param>
		/// <param name="newScore">The new score.</param>
		public int GetNextRank(int previousScore, int newScore)
		{
			return _rankLogic.GetNextRank(previousScore, newScore);
		}

		public int GetNextRankFromStep(int previousScore, int newScore, int rankStep)
		{
			return _rankLogic.GetNextRankFromStep(previousScore, newScore, rankStep);
		}

		/// <summary>
		/// Get the current rank (1 to 100) based on a score.
		/// </summary>
		/// <param name="newScore">The new score.</param>
		public int GetRankEarned(int newScore)
		{
			return _rankLogic.GetRankEarned(newScore);
		}

		/// <summary>
		/// Make the leaderboard jump to a specific rank.
		/// </summary>
		public void Initialize(int previousScore, int newScore)
		{
			_layoutAnimation.SetupDefaultView();
			// The view jumps straight to the rank with no animation, so no sound or progression
			// events fire.
			_layoutAnimation.Jump(_rankLogic.GetNextRank(previousScore, newScore));
		}

		/// <summary>
		/// Show the leaderboard and start the animation sequence.
		/// </summary>
		public async Task ShowAsync()
		{
			_animationCancelSource = new CancellationTokenSource();
			CancellationToken cancelToken = _animationCancelSource.Token;

			// Cancellation is checked only at the start of each step. The token is not passed to
			// Animate, so a step already running plays to its end before the layout is hidden.
			while (!_rankLogic.IsRankProgressionCompleted)
			{
				_goingForward = true;
				if (cancelToken.IsCancellationRequested)
				{
					gameObject.SetActive(false);

					break;
				}

				var (animationDuration, showDuration, rankTarget) = _rankLogic.MakeNextProgression();
				var soundType = _goingForward ? SoundType.RankUp : SoundType.RankDown;
				// The sound lasts the whole step plus 0.1 s. For example, 0.5 s of animation and
				// 1.0 s of display give 1.6 s.
				SoundManager.Instance.Play(soundType, (float) (animationDuration + showDuration + 0.1f));
				_analytics.OnBeforeRankAnimationSetup(animationDuration + showDuration);
				IsAnimating = true;
				await _layoutAnimation.Animate(rankTarget, animationDuration, showDuration);
				IsAnimating = false;
				OnRankProgressionProcessed(rankTarget);
			}

			// This 2 s hold also runs after a cancelled loop, and Hide does not shorten it.
			await Task.Delay(TimeSpan.FromSeconds(2f));
		}

		/// <summary>
		/// Stop and hide the leaderboard.
		/// </summary>
		public void Hide()
		{
			// The source is null if Hide is called before ShowAsync.
			_animationCancelSource?.Cancel();
			gameObject.SetActive(false);
		}

		private void OnRankProgressionProcessed(int rank)
		{
			rankProgressionProcessed?.Invoke(rank);
		}

		private void OnRankUpdated()
		{
			rankUpdated?.Invoke();
		}
	}
}
