using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DG.Tweening;
using TalroDor.Internal;
using TalroDor.Internal.Sound;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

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
		public LeaderboardAnimationData AnimationData => _leaderboardAnimationData;

		[Header("Screen")]
		[SerializeField] private Image _darkeningImage;
		[SerializeField] private Image _backgroundImage;
		[SerializeField] private Image _playerImage;
		[SerializeField] private Image _playerFrameImage;
		[SerializeField] private Image _playerFlagImage;
		[SerializeField] private TMP_Text _playerNameText;
		[SerializeField] private Image[] _playerNameTextSprites;
		[SerializeField] private TMP_Text _tickerText;
		[SerializeField] private Image _ribbonBackgroundImage;
		[SerializeField] private Image _shineImage;
		[SerializeField] private Image _movingBehindImage;
		[SerializeField] private Animation _movingBehindAnimation;
		[SerializeField] private Image _explosionImage;
		[SerializeField] private Animator _explosionAnimator;

		[Header("Leaderboard Entry")]
		[SerializeField] private Image _entryImage;
		[SerializeField] private Image _entryBackgroundImage;
		[SerializeField] private TMP_Text _entryText;
		[SerializeField] private TMP_Text _entryRankText;
		[SerializeField] private TMP_Text _entryScoreText;
		[SerializeField] private TMP_Text _entryAdditionalScoreText;
		[SerializeField] private Image _soundToggleImage;
		[SerializeField] private Image _hapticToggleImage;

		// Timings, in seconds, set by Leaderboard from its config
		private float _inTweenTime;
		private float _stayTime;
		private float _outTweenTime;
		private float _entryTweenRewardTime;

		private LeaderboardAnalytics _analytics;
		private CancellationTokenSource _animationCancelSource;

		public bool IsAnimating { get; private set; }

		private LeaderboardLayoutAnimation _layoutAnimation;
		private LeaderboardLayoutUI _layoutUI;
		public LeaderboardLayoutUI LayoutUI => _layoutUI;
		private LeaderboardPlayerInfo _playerInfo;
		private LeaderboardRankLogic _rankLogic;

		// Used to determine the next animation direction (true => going forward, false => going backward)
		private bool _goingForward;

		private void Awake()
		{
			// Views: the animation reads the layout UI, so the UI comes first.
			_layoutUI = new LeaderboardLayoutUI(this);
			_layoutAnimation = new LeaderboardLayoutAnimation(this);

			// Controllers
			_playerInfo = new LeaderboardPlayerInfo();
			_analytics = new LeaderboardAnalytics();
			_rankLogic = _layoutUI.RankLogic;

			// The animation's rank steps reach the feedback, and its rank updates the player's slot.
			_layoutAnimation.rankProgressionProcessed += OnRankProgressionProcessed;
			_layoutAnimation.rankUpdated += _layoutUI.RefreshPlayerRank;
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
			_layoutUI.Fill(_playerInfo);
		}

		public int GetPlayerRank()
		{
			return _rankLogic.GetPlayerRank();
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
				var soundType = _goingForward ? SoundFX.SOUND_UPGRADE : SoundFX.SOUND_LOSER;
				// The sound lasts the whole step plus 0.1 s. For example, 0.5 s of animation and
				// 1.0 s of display give 1.6 s.
				SoundManager.PlayFX(soundType);
				AATools.DelayAction(animationDuration + showDuration + 0.1f, () => SoundManager.StopFX(soundType));
				_analytics.OnBeforeRankAnimationSetup(animationDuration + showDuration);
				IsAnimating = true;
				await _layoutAnimation.Animate(rankTarget, animationDuration, showDuration);
				IsAnimating = false;
				OnRankProgressionProcessed(rankTarget);
			}

			// This 2 s hold also runs after a cancelled loop, and Hide does not shorten it. It counts
			// game time, as the steps do.
			await WaitAsync(2f);
		}

		/// <summary>
		/// Starts the climb for the points won from previousScore to newScore, keeping the rank it
		/// reaches as the player's at once, and shows the leaderboard at the player's place before
		/// it, scaling in over the in-tween time.
		/// </summary>
		public void Show(int previousScore, int newScore)
		{
			_rankLogic.Initialize(previousScore, newScore);
			_rankLogic.SaveNewRank();
			gameObject.SetActive(true);
			_layoutAnimation.SetupDefaultView();
			transform.localScale = Vector3.zero;
			transform.DOScale(1f, _inTweenTime);
		}

		/// <summary>
		/// The climb's transition: the rank steps of ShowAsync, from the player's place to the new
		/// one.
		/// </summary>
		public async Task StartTransitionAsync()
		{
			await ShowAsync();
		}

		/// <summary>
		/// Shows the rank and the points added and counts the score up to the new score over the
		/// reward tween time, while the player's slot settles at its place with the points and
		/// pulses; they stay on screen for the stay time.
		/// </summary>
		public async Task DisplayPointsAsync(int score, int rank)
		{
			LeaderboardPlayerInfo playerInfo = _leaderboardData.PlayerInfo;
			_entryRankText.text = rank.ToString();
			_entryAdditionalScoreText.text = "+" + (score - _rankLogic.PreviousScore);
			DOTween.To(value => _entryScoreText.text = Mathf.RoundToInt(value).ToString(), _rankLogic.PreviousScore, score, _entryTweenRewardTime);
			playerInfo.Score = score;
			_leaderboardAnimationData.PlayerData.ScoreIncrease = score - _rankLogic.PreviousScore;
			await Task.WhenAll(_layoutAnimation.LaunchAnimationAsync(), WaitAsync(_entryTweenRewardTime + _stayTime));
		}

		/// <summary>
		/// Waits out the leaderboard's out transition.
		/// </summary>
		public async Task EndTransitionAsync()
		{
			await WaitAsync(_outTweenTime);
		}

		/// <summary>
		/// Plays the rest of the climb, unless a step is playing.
		/// </summary>
		public void Next()
		{
			if (!IsAnimating)
				_ = StartTransitionAsync();
		}

		/// <summary>
		/// Stops the climb once the step that is playing ends, leaving the leaderboard shown.
		/// </summary>
		public void Stop()
		{
			_animationCancelSource?.Cancel();
		}

		/// <summary>
		/// Plays the climb again: the player's slot jumps back to the previous rank and climbs to the
		/// rank.
		/// </summary>
		public void Restart(int previousRank, int rank)
		{
			_rankLogic.Initialize(previousRank, rank);
			_layoutAnimation.Jump(previousRank);
			_ = ShowAsync();
		}

		/// <summary>
		/// Waits for that many seconds of game time, frame by frame.
		/// </summary>
		private static async Task WaitAsync(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
				await Task.Yield();
		}

		// Config, set by Leaderboard --------------------

		public void SetLeaderboardInTweenTime(float time) => _inTweenTime = time;
		public void SetLeaderboardStayTime(float time) => _stayTime = time;
		public void SetLeaderboardOutTweenTime(float time) => _outTweenTime = time;

		/// <summary>
		/// A rank step of the climb animates over the entry duration, then stays for the gap between
		/// entries: the rank data's step durations.
		/// </summary>
		public void SetLeaderboardEntryDuration(float duration) => _leaderboardRankData.rankAnimationDuration = duration;
		public void SetLeaderboardEntryTweenIntermediateTime(float time) => _leaderboardRankData.rankShowDuration = time;
		public void SetLeaderboardEntryTweenRewardTime(float time) => _entryTweenRewardTime = time;

		public void SetLeaderboardEntryColor(Color color) => _entryImage.color = color;
		public void SetLeaderboardEntryBackgroundColor(Color color) => _entryBackgroundImage.color = color;
		public void SetLeaderboardEntryTextColor(Color color) => _entryText.color = color;
		public void SetLeaderboardEntryRankTextColor(Color color) => _entryRankText.color = color;
		public void SetLeaderboardEntryScoreTextColor(Color color) => _entryScoreText.color = color;
		public void SetLeaderboardEntryAddiotionalScoreTextColor(Color color) => _entryAdditionalScoreText.color = color;

		/// <summary>
		/// The toggles show the selected image while their setting (sound, vibration) is on, the
		/// unselected one while it is off.
		/// </summary>
		public void SetLeaderboardEntrySoundToggleColor(Color color) => _soundToggleImage.color = color;
		public void SetLeaderboardEntrySoundToggleSelectedImage(Sprite sprite)
		{
			if (SoundManager.isActivate)
				_soundToggleImage.sprite = sprite;
		}
		public void SetLeaderboardEntrySoundToggleUnselectedImage(Sprite sprite)
		{
			if (!SoundManager.isActivate)
				_soundToggleImage.sprite = sprite;
		}
		public void SetLeaderboardEntryHapticToggleColor(Color color) => _hapticToggleImage.color = color;
		public void SetLeaderboardEntryHapticToggleSelectedImage(Sprite sprite)
		{
			if (HapticHelper.vibrationEnabled)
				_hapticToggleImage.sprite = sprite;
		}
		public void SetLeaderboardEntryHapticToggleUnselectedImage(Sprite sprite)
		{
			if (!HapticHelper.vibrationEnabled)
				_hapticToggleImage.sprite = sprite;
		}

		public void SetDarkeningCanvasColor(Color color) => _darkeningImage.color = color;
		public void SetPlayerSprite(Sprite sprite) => _playerImage.sprite = sprite;
		public void SetPlayerSpriteScale(float scale) => _playerImage.transform.localScale = Vector3.one * scale;
		public void SetPlayerFrameColor(Color color) => _playerFrameImage.color = color;
		public void SetPlayerFlagSprite(Sprite sprite) => _playerFlagImage.sprite = sprite;
		public void SetPlayerFlagSpriteScale(float scale) => _playerFlagImage.transform.localScale = Vector3.one * scale;
		public void SetPlayerFlagColor(Color color) => _playerFlagImage.color = color;
		public void SetPlayerName(string playerName) => _playerNameText.text = playerName;
		public void SetPlayerNameTextColor(Color color) => _playerNameText.color = color;
		public void SetPlayerNameTextSpritesColor(Color color)
		{
			foreach (Image sprite in _playerNameTextSprites)
				sprite.color = color;
		}
		public void SetBackgroundImageColor(Color color) => _backgroundImage.color = color;
		public void SetTickerTextColor(Color color) => _tickerText.color = color;
		public void SetRibbonBackgroundColor(Color color) => _ribbonBackgroundImage.color = color;
		public void SetShineColor(Color color) => _shineImage.color = color;
		public void SetMovingBehindImageSprite(Sprite sprite) => _movingBehindImage.sprite = sprite;
		public void SetMovingBehindImageColor(Color color) => _movingBehindImage.color = color;
		public void SetMovingBehindImageAnimClip(AnimationClip clip) => _movingBehindAnimation.clip = clip;
		public void SetExplosionSprite(Sprite sprite) => _explosionImage.sprite = sprite;
		public void SetExplosionAnimSpeedMultiplier(float multiplier) => _explosionAnimator.speed = multiplier;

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
