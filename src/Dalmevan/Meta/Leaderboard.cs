/*
 * Runs a leaderboard screen that animates the player's rank climbing after a score change. Awake
 * copies tween timings and entry colours from a config asset into the layout. OnEnable reapplies
 * the remaining visuals and hides the interaction canvas. Show then starts an asynchronous
 * sequence that opens the canvas, runs the layout's rank transition, displays points, hides, and
 * calls back. Sound and vibration come from sibling components, and two cancellation sources,
 * renewed on enable and cancelled on disable, stop pending canvas toggles and the start vibration.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Dalmevan.Meta
{
    public class Leaderboard : MonoBehaviour
    {
        /// <summary>
        /// Each Awake overwrites this, so with several instances it points at the one that woke
        /// last.
        /// </summary>
        public static Leaderboard First { get; private set; }
        public bool IsVisible => _canvas.enabled;
        public bool IsInteractionCanvasVisible => _interactionCanvas.enabled;
        
        [Header("Project Reference")] 
        [SerializeField] private LeaderboardConfigData _config;
        [Header("Hierarchy References")] 
        [SerializeField] private Canvas _canvas;
        [SerializeField] private Canvas _interactionCanvas;
        [SerializeField] private LeaderboardLayout _layout;
        
        /// <summary>
        /// Both are fetched in Awake from this object. Audio calls go through ?., so a missing
        /// LeaderboardAudio is skipped, while haptic calls have no null check and need a
        /// LeaderboardHaptic present.
        /// </summary>
        private LeaderboardAudio _audio;
        private LeaderboardHaptic _haptic;
        
        // Cancel Source --------------------
        private CancellationTokenSource _interactionCanvasCancelSource;
        
        private Action _leaderboardEnded;
        
        // Feedback Values --------------------
        private int _rankVibrationThreshold;

        // Vibration --------------------
        private CancellationTokenSource _vibrationCancelSource;

        private void Awake()
        {
            First = this;
            _vibrationCancelSource = new CancellationTokenSource();
            _interactionCanvasCancelSource = new CancellationTokenSource();

            // Set Leaderboard Tween Time
            _layout.SetLeaderboardInTweenTime(_config.LeaderboardInTweenTime);
            _layout.SetLeaderboardStayTime(_config.LeaderboardStayTime);
            _layout.SetLeaderboardOutTweenTime(_config.LeaderboardOutTweenTime);

            // Set Tween Times
            _layout.SetLeaderboardEntryDuration((_config.LeaderboardInTweenTime + _config.LeaderboardStayTime +
                                                _config.LeaderboardOutTweenTime) / _config.RankStep - _config.TweenIntermediateTime);
            // The entry duration set just before this spreads the whole in, stay and out time over
            // RankStep entries, minus the gap between them: in 2, stay 6, out 2, RankStep 5 and
            // intermediate 1 give 10 / 5 − 1 = 1 per entry.
            _layout.SetLeaderboardEntryTweenIntermediateTime(_config.TweenIntermediateTime);
            _layout.SetLeaderboardEntryTweenRewardTime(_config.PointAddedTweenTime);
            
            // LeaderboardEntry
            _layout.SetLeaderboardEntryColor(_config.LeaderboardColor);
            _layout.SetLeaderboardEntryBackgroundColor(_config.LeaderboardBackgroundColor);
            _layout.SetLeaderboardEntryTextColor(_config.LeaderboardTextColor);
            _layout.SetLeaderboardEntryRankTextColor(_config.LeaderboardRankTextColor);
            _layout.SetLeaderboardEntryScoreTextColor(_config.LeaderboardScoreTextColor);
            _layout.SetLeaderboardEntryAddiotionalScoreTextColor(_config.LeaderboardAddiotionalScoreTextColor);
            _layout.SetLeaderboardEntrySoundToggleColor(_config.LeaderboardSoundToggleButtonColor);
            _layout.SetLeaderboardEntrySoundToggleSelectedImage(_config.LeaderboardSoundToggleButtonSelectedImage);
            _layout.SetLeaderboardEntrySoundToggleUnselectedImage(_config.LeaderboardSoundToggleButtonUnselectedImage);
            _layout.SetLeaderboardEntryHapticToggleColor(_config.LeaderboardHapticToggleButtonColor);
            _layout.SetLeaderboardEntryHapticToggleSelectedImage(_config.LeaderboardHapticToggleButtonSelectedImage);
            _layout.SetLeaderboardEntryHapticToggleUnselectedImage(_config.LeaderboardHapticToggleButtonUnselectedImage);

            _audio = GetComponent<LeaderboardAudio>();
            _haptic = GetComponent<LeaderboardHaptic>();

            // Each rank step of the climb gets its sound and vibration.
            _layout.rankProgressionProcessed += OnRankProgressionProcessed;
        }

        /// <summary>
        /// Visual config is reapplied on every enable, so config edits show the next time the
        /// screen opens. Sources cancelled by a disable are renewed first.
        /// </summary>
        private void OnEnable()
        {
            // A source cancelled by OnDisable cannot be reset, so a fresh one replaces it; an
            // uncancelled one from Awake is kept.
            if (_vibrationCancelSource.IsCancellationRequested)
                _vibrationCancelSource = new CancellationTokenSource();
            if (_interactionCanvasCancelSource.IsCancellationRequested)
                _interactionCanvasCancelSource = new CancellationTokenSource();

            _rankVibrationThreshold = _config.RankVibrationThreshold;
            _haptic.Initialize(_rankVibrationThreshold);
            
            // With a zero delay and an uncancelled token the awaited Task.Delay is already
            // complete, so the interaction canvas turns off during this call.
            SetInteractionCanvasActive(false, 0f);

            _layout.SetDarkeningCanvasColor(_config.DarkeningImageColor);
            _layout.SetPlayerSprite(_config.PlayerImageSprite);
            _layout.SetPlayerSpriteScale(_config.PlayerImageSpriteScale);

            _layout.SetPlayerFrameColor(_config.PlayerIdentityFrameColor);
            _layout.SetPlayerFlagSprite(_config.PlayerIdentityFlagSprite);
            _layout.SetPlayerFlagSpriteScale(_config.PlayerIdentityFlagScale);

            _layout.SetPlayerNameTextColor(_config.PlayerNameTextColor);
            _layout.SetPlayerNameTextSpritesColor(_config.PlayerNameTextSpritesColor);

            _layout.SetBackgroundImageColor(_config.BackgroundImageColor);

            _layout.SetTickerTextColor(_config.TickerTextColor);

            _layout.SetRibbonBackgroundColor(_config.RibbonBackgroundColor);

            _layout.SetShineColor(_config.ShineImageColor);

            _layout.SetMovingBehindImageSprite(_config.MovingBehindImageSprite);
            _layout.SetMovingBehindImageColor(_config.MovingBehindImageColor);
            _layout.SetMovingBehindImageAnimClip(_config.MovingBehindImageAnim);

            _layout.SetExplosionSprite(_config.ExplosionSprite);
            _layout.SetExplosionAnimSpeedMultiplier(_config.ExplosionAnimSpeedMultiplier);

            // Take Focus
            EventSystem.current.SetSelectedGameObject(_canvas.gameObject);
        }

        /// <summary>
        /// Stops a pending haptic start and delayed canvas toggles from running after the screen is
        /// disabled; OnEnable gives new sources.
        /// </summary>
        private void OnDisable()
        {
            // Cancel Last Calls
            _vibrationCancelSource.Cancel();
            // This ends a pending Task.Delay in SetInteractionCanvasActiveAsync as cancelled, so
            // its toggle never runs. The vibration source is checked only once in ShowAsync, right
            // after its first yield.
            _interactionCanvasCancelSource.Cancel();
        }

        /// <summary>
        /// Flag colour is reapplied from config whenever the flag changes. The flag may be null
        /// from the Show overload default: the player's own flag, from the leaderboard data, shows
        /// then.
        /// </summary>
        public void SetPlayerInfo(string playerName, Sprite playerFlag)
        {
            // Unity's overloaded == also treats a destroyed sprite as null, so it too is replaced
            // by the flag in the layout's data.
            if (playerFlag == null)
                playerFlag = _layout.LeaderboardData.PlayerInfo.playerFlag;
            _layout.SetPlayerInfo(playerName, playerFlag);
            _layout.SetPlayerName(playerName);
            
            _layout.SetPlayerFlagSprite(playerFlag);
            _layout.SetPlayerFlagColor(_config.PlayerIdentityFlagColor);
        }

        /// <summary>
        /// ShowAsync runs synchronously only up to its Task.Yield, enabling the canvas and
        /// scheduling the interaction canvas; the rest finishes later and reports only through
        /// onComplete, since the returned task is dropped.
        /// </summary>
        public void Show(int previousScore, int newScore, [Optional] Action onComplete)
        {
            _leaderboardEnded = onComplete;
            
            ShowAsync(previousScore, newScore, onComplete);
        }

        /// <summary>
        /// Player info is applied before ShowAsync so the layout already holds the new name and
        /// flag when the sequence starts.
        /// </summary>
        public void Show(int previousScore, int newScore, string playerName, Sprite playerFlag = null, Action onComplete = null)
        {
            _leaderboardEnded = onComplete;
            
            // Set New Player Name
            SetPlayerInfo(playerName, playerFlag);

            ShowAsync(previousScore, newScore, onComplete);
        }

        public void Next()
        {
            _layout.Next();
        }
        
        /// <summary>
        /// Rounds the previous score down and the new score plus one up to multiples of RankStep,
        /// capped Ticks steps above the previous rank. With RankStep 10 and Ticks 5, scores 23 → 47
        /// give 50; 23 → 100 gives 110, capped to 70; a new score of exactly 40 still gives 50.
        /// </summary>
        public int GetNextRank(int previousScore, int newScore)
        {
            var previousRank = _config.RankStep * Mathf.FloorToInt(previousScore / (float)_config.RankStep);
            return Math.Min(_config.RankStep * Mathf.CeilToInt((newScore + 1) / (float)_config.RankStep), _config.Ticks * _config.RankStep + previousRank);
        }

        /// <summary>
        /// Unlike GetNextRank, this rounds the previous score up and caps at rankStep × Ticks +
        /// previous rank − 1, which need not be a multiple of RankStep. With RankStep 10, Ticks 5
        /// and rankStep 10, scores 23 → 100 give 110, capped to 79.
        /// </summary>
        public int GetNextRankFromStep(int previousScore, int newScore, int rankStep)
        {
            var previousRank = _config.RankStep * Mathf.CeilToInt(previousScore / (float)_config.RankStep);
            return Math.Min(_config.RankStep * Mathf.CeilToInt((newScore + 1) / (float)_config.RankStep), rankStep * _config.Ticks + previousRank - 1);
        }

        /// <summary>
        /// Counting from 0, GetNextRank tops out at RankStep × Ticks, and AstroPassOffset lowers
        /// that ceiling: with RankStep 10, Ticks 5 and offset 3, a score of 47 earns 47 instead of
        /// 50.
        /// </summary>
        public int GetRankEarned(int newScore)
        {
            return Math.Min(GetNextRank(0, newScore), _config.RankStep * _config.Ticks - _config.AstroPassOffset);
        }
        
        public void Stop()
        {
            _layout.Stop();
        }

        /// <summary>
        /// Uses the same upward rounding as GetNextRankFromStep, with RankStep passed as the step
        /// count, so the layout restarts from the rounded previous rank.
        /// </summary>
        public void Restart(int previousScore, int newScore)
        {
            var previousRank = _config.RankStep * Mathf.CeilToInt(previousScore / (float)_config.RankStep);
            var rank = GetNextRankFromStep(previousScore, newScore, _config.RankStep);
            
            _layout.Restart(previousRank, rank);
        }

        private async Task ShowAsync(int previousScore, int newScore, [Optional] Action onComplete)
        {
            // Set Canvas Visibility
            SetCanvasVisibility(_canvas, true);
            
            // Show Interaction Canvas
            ShowInteractionCanvas();
            
            // Counts Ticks Animation
            await Task.Yield();

            // The start vibration runs here on the frame loop, unless the screen was disabled.
            if (!_vibrationCancelSource.IsCancellationRequested)
                _haptic.VibrateOnAnimationStart();
            
            // The player's rank before the points and the one they reach, from the layout's rank
            // logic: rank 1 is the best, unlike this class's own GetNextRank, whose ranks grow
            // with the score.
            var currentRank = _layout.GetPlayerRank();
            var nextRank = _layout.GetNextRank(previousScore, newScore);

            // When true, a single transition climbs the whole way and points are shown at the rank
            // reached; with no rank to gain, no transition plays.
            var skipPoints = currentRank != nextRank;
            
            _layout.Show(previousScore, newScore);
            LeaderboardShowFeedback();
            new LeaderboardAnalytics().SendShowLeaderboardEvent();
            
            // The transition climbs from the player's rank to the next one; a stopped climb ends
            // the pass too.
            while (currentRank != nextRank)
            {
                await _layout.StartTransitionAsync();
                
                OnRankUpdated();

                currentRank = _layout.GetPlayerRank();
                
                // skipPoints equals the loop condition's first value, so whenever this body runs
                // skipPoints is true and the loop runs at most once.
                if(skipPoints)
                    break;
            }
            // Whichever branch is taken, this passes the rank just read: with no transition
            // currentRank already equals nextRank, and after one the break leaves currentRank as
            // read from the layout.
            await _layout.DisplayPointsAsync(newScore, skipPoints ? currentRank : nextRank);

            // Hide Canvas
            _layout.Hide();

            // Hide Interaction Canvas
            if (_config.NeedInteractionCanvasEnd)
                SetInteractionCanvasActive(false, _config.InteractionCanvasEndDelay);

            await Task.WhenAll(_layout.EndTransitionAsync());

            // This delay takes neither cancellation token, so OnDisable does not cut it short.
            await Task.WhenAll(Task.Delay(TimeSpan.FromSeconds(_config.DelayBeforeInvokingPostFeedback)));
            
            LeaderboardHideFeedback();
            new LeaderboardAnalytics().SendHideLeaderboardEvent();

            onComplete?.Invoke();
        }

        private void ShowInteractionCanvas()
        {
            // The canvas appears only after InteractionCanvasStartDelay; ShowAsync does not wait
            // for it and carries on to the tick animation.
            SetInteractionCanvasActive(true, _config.InteractionCanvasStartDelay);
        }
        
        private void SetCanvasVisibility(Canvas canvas, bool isVisible)
        {
            canvas.enabled = isVisible;
        }

        private async Task SetInteractionCanvasActiveAsync(bool isActive, float delay)
        {
            // If OnDisable cancels the token during the wait, the flag below stays as it was. When
            // a show and a hide are pending together, the one whose delay ends later sets the
            // final state.
            await Task.Delay(TimeSpan.FromSeconds(delay), _interactionCanvasCancelSource.Token);
            
            _interactionCanvas.enabled = isActive;
        }
        
        private void SetInteractionCanvasActive(bool isActive, float delay)
        {
            SetInteractionCanvasActiveAsync(isActive, delay);
        }
        
        // Feedbacks --------------------
        
        private void LeaderboardShowFeedback()
        {
            // Play replaces the source's clip with the roll clip, so Stop in
            // LeaderboardHideFeedback ends it before the hide one-shot.
            _audio?.Play(_config.rollSFX);
        }
        
        private void LeaderboardHideFeedback()
        {
            _audio?.Stop();
            _audio?.PlayOneShot(_config.LeaderboardHideSFX);
        }

        private void PlayerRankFeedback()
        {
            _audio?.PlayOneShot(_config.endSFXOneShot);
        }

        private void PlayerRankProgressionFeedback(int rank)
        {
            // With ProgressTickFrequency 5, ranks 45 and 50 play the sound while 46 to 49 do not.
            if (rank % _config.ProgressTickFrequency == 0)
            {
                _audio?.PlayOneShot(_config.PlayerRankProgressingSFX);
            }
        }
        
        // Callbacks --------------------
        
        /// <summary>
        /// The climb's pass has ended: the player's final rank is shown.
        /// </summary>
        private void OnRankUpdated()
        {
            PlayerRankFeedback();
            _haptic.VibrateOnAnimationEnd();
        }

        /// <summary>
        /// Sound and vibration use separate frequencies: with ProgressTickFrequency 5 and a
        /// vibration threshold of 10, rank 50 both sounds and vibrates, while rank 45 only sounds.
        /// </summary>
        private void OnRankProgressionProcessed(int rank)
        {
            PlayerRankProgressionFeedback(rank);
            
            _haptic.VibrateWhenRankClimbing(rank);
        }
    }
}
