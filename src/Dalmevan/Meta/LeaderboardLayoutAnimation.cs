/*
 * Drives a leaderboard's player slot through its climb to a new rank and the pulse that follows.
 * LaunchAnimationAsync runs AnimationAsync first. That method slides the slot to the rank the
 * layout's rank logic gives next. ProcessSlotsAndScoreIncreaseAsync then keeps calling NextRank on
 * an eased clock, raising both events at each step, and waits out the score display.
 * IdleAnimationAsync then pulses the slot's scale. Every timed phase reads _layoutUI.Time, so all
 * durations share its unit, which Animate treats as milliseconds; while the slot moves, the shared
 * PlayerData.ScoreIncrease is raised to 100000 and restored afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Dalmevan.Utils;
using DG.Tweening;

namespace Dalmevan.Meta
{
    public class LeaderboardLayoutAnimation
    {
        /// <summary>
        /// Raised with the player's rank just before each NextRank call in the stepping loop.
        /// </summary>
        public event Action<int> rankProgressionProcessed;
        /// <summary>
        /// Raised after each rank step, and once more when stepping ends.
        /// </summary>
        public event Action rankUpdated;
        /// <summary>
        /// Length of one eased run along the whole board; the first move takes the share
        /// (rank-1)/(slots-1) of it, so rank 3 of 5 slots takes 750.
        /// </summary>
        private const int _firstPlaceDuration = 1500;
        private const int _delayBetweenAnimPhase = 300;
        private const float _rankStepPower = 1.3f;
        private const Ease _easeType = Ease.OutQuad;
        private readonly LeaderboardLayoutUI _layoutUI;
        private readonly LeaderboardAnimationData _leaderboardAnimationData;
        private readonly float _margin;
        private readonly LeaderboardPlayerSlot _playerSlot;

        /// <summary>
        /// Needs the layout's UI made first: it animates that UI's player slot.
        /// </summary>
        public LeaderboardLayoutAnimation(LeaderboardLayout layout)
        {
            _layoutUI = layout.LayoutUI;
            _leaderboardAnimationData = layout.AnimationData;
            _margin = layout.LeaderboardData.spacing;
            _playerSlot = _layoutUI.PlayerSlot;
        }

        /// <summary>
        /// The view before any climb: the slots laid out and the player's slot at its normal size.
        /// </summary>
        public void SetupDefaultView()
        {
            _layoutUI.UpdateSlots();
            _playerSlot.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Puts the player's slot at the rank's place at once, with no animation.
        /// </summary>
        public void Jump(int rank)
        {
            // Ranks map onto a 0..1 scale with first place at 1: rank 3 of 5 slots gives 1 - 2/4 =
            // 0.5, rank 1 gives 1 and rank 5 gives 0.
            _playerSlot.RectTransform.anchoredPosition = _layoutUI.GetSlotAnchoredPositionAtTime(1 - (rank - 1) / (float) (_layoutUI.Slots.Count - 1), _playerSlot);
            _playerSlot.Rank = rank;
        }

        /// <summary>
        /// Slides the player's slot to the rank's place over animationDuration, lays the board out
        /// around it, then keeps it there for showDuration (both in seconds).
        /// </summary>
        public async Task Animate(int rank, float animationDuration, float showDuration)
        {
            float moveTimer = (rank - 1) / (float) (_layoutUI.Slots.Count - 1);
            // The seconds are turned into the milliseconds that DelayAsync and the move loop count
            // against the layout's clock.
            await MoveAnchoredPositionAsync(_playerSlot, _layoutUI.GetSlotAnchoredPositionAtTime(1 - moveTimer, _playerSlot), animationDuration * 1000);
            _layoutUI.UpdateSlots();
            await DelayAsync(showDuration * 1000);
        }

        /// <summary>
        /// Waits that many milliseconds of game time, frame by frame, as the other phases count it.
        /// </summary>
        private async Task DelayAsync(float duration)
        {
            // Polled once per frame, so the wait ends on the first frame at or past the end time.
            float end = _layoutUI.Time + duration;
            while (_layoutUI.Time < end)
                await Task.Yield();
        }

        public async Task LaunchAnimationAsync(CancellationToken cancelToken = default)
        {
            await AnimationAsync(cancelToken);
            await IdleAnimationAsync(cancelToken);
        }
        
        private async Task IdleAnimationAsync(CancellationToken cancelToken)
        {
            float idlePhaseTime = LeaderboardConfig.Instance.IdleAnimationTime;
            float time = 0;
            Transform playerTransform = _playerSlot.transform;
            while (time < idlePhaseTime)
            {
                // Sine plus one swings between 0 and 2, so the scale pulses between zero and twice
                // IdleAnimationScale.
                playerTransform.localScale = Vector3.one * (Mathf.Sin(time*LeaderboardConfig.Instance.InflateFrequency) + 1) * LeaderboardConfig.Instance.IdleAnimationScale;
                // Summing frame deltas, not reading Time, sets how long the phase lasts.
                time += _layoutUI.DeltaTime;
                await Task.Yield();
            }
            // Ends on the same normal size that SetupDefaultView sets.
            playerTransform.localScale = Vector3.one;

        }
        
        private async Task AnimationAsync(CancellationToken cancelToken = default)
        {
            LeaderboardRankLogic rankLogic =  _layoutUI.RankLogic;
            int rankToReach = rankLogic.NextRank();
            // The margin cancels, leaving (rank-1)/(slots-1), the same fraction Jump uses.
            float moveTimer = _margin * (rankToReach - 1) / ((_layoutUI.Slots.Count - 1) * _margin);

            await DelayAsync(_delayBetweenAnimPhase);
            // Initially score increase is set to > 0 to avoid <stay in slot> anim at idle time 
            int initialScoreGain = _leaderboardAnimationData.PlayerData.ScoreIncrease;
            _leaderboardAnimationData.PlayerData.ScoreIncrease = 100000;
            await MoveAnchoredPositionAsync(_playerSlot, this._layoutUI.GetSlotAnchoredPositionAtTime(1 - moveTimer, this._playerSlot), _firstPlaceDuration * moveTimer, cancelToken);
            await DelayAsync(_delayBetweenAnimPhase);
            // Restored before stepping, so that phase and the score check see the real gain.
            _leaderboardAnimationData.PlayerData.ScoreIncrease = initialScoreGain;
            await ProcessSlotsAndScoreIncreaseAsync(cancelToken);
        }
        private async Task MoveAnchoredPositionAsync(LeaderboardPlayerSlot slot, Vector2 finalAnchoredPosition, float duration, CancellationToken cancelToken = default)
        {
            float startTime = _layoutUI.Time;
            // The start is read from the player slot, which every call here passes as slot.
            Vector2 initialPosition = this._playerSlot.RectTransform.anchoredPosition;
            do
            {
                // The body runs before the time check, so at least one frame is drawn, and the
                // assignment after the loop puts the slot exactly on the target whatever the last
                // eased value was.
                float timer = DOVirtual.EasedValue(0, 1, (_layoutUI.Time - startTime) / duration, _easeType);
                slot.RectTransform.anchoredPosition = Vector2.Lerp(initialPosition, finalAnchoredPosition, timer);
                await Task.Yield();
            } while (_layoutUI.Time < startTime + duration);

            slot.RectTransform.anchoredPosition = finalAnchoredPosition;
        }
        
        private async Task ScalePlayerSlotAsync(Vector3 finalScale, float duration, CancellationToken cancelToken = default)
        {
            float startTime = _layoutUI.Time;
            Vector3 initialScale = _playerSlot.transform.localScale;
            do
            {
                float timer = DOVirtual.EasedValue(0, 1, (_layoutUI.Time - startTime) / duration, _easeType);
                _playerSlot.transform.localScale = Vector3.Lerp(initialScale, finalScale, timer);
                await Task.Yield();
            } while (_layoutUI.Time < startTime + duration);

            // Snaps to the exact target scale, as the move loop does for position.
            _playerSlot.transform.localScale = finalScale;
        }
        
        private async Task ProcessSlotsAndScoreIncreaseAsync(CancellationToken cancelToken = default)
        {
            
            LeaderboardRankLogic rankLogic = _layoutUI.RankLogic;
            
            // Base wait for the score display; each rank step adds to it.
            float durationToScoreIncrease = LeaderboardConfig.Instance.IncreaseScoreTexPosModifier;
            float playerSlotCounterStartTime = _layoutUI.Time;
            // Where the player stands when stepping begins, as (rank-1)/(slots-1), fixed for the
            // whole loop while the rank changes.
            float moveTimer = _margin * (rankLogic.PlayerRank - 1) / ((_layoutUI.Slots.Count - 1) * _margin);

            float stepTimer = 0;
            double durationStepMultiplier = 0;
            do
            {
                // A fresh eased 0..1 run over _firstPlaceDuration, less the share already covered;
                // it stays negative until the run reaches the player's place, so from rank 3 of 5
                // no step fires before the eased value reaches 0.5. The loop ends when the run
                // reaches 1 or the player holds rank 1.
                stepTimer = DOVirtual.EasedValue(0, 1, (_layoutUI.Time - playerSlotCounterStartTime) / _firstPlaceDuration, _easeType) - moveTimer;
                // The threshold grows by margin times 1/(rank*1.3) after each step, and only one
                // step can happen per frame.
                if (stepTimer >= this._margin * durationStepMultiplier)
                {
                    rankProgressionProcessed?.Invoke(rankLogic.PlayerRank);
                    rankLogic.NextRank();
                    // Adds SlotDurationToScoreIncrease divided by 1.3 to the power of the new
                    // rank; at rank 3 that is 1/2.197, about 0.455 of it.
                    durationToScoreIncrease += LeaderboardConfig.Instance.SlotDurationToScoreIncrease * (1 / Mathf.Pow(_rankStepPower, rankLogic.PlayerRank));
                    rankUpdated?.Invoke();
                    durationStepMultiplier += 1 / (rankLogic.PlayerRank * 1.3f);
                }
                await Task.Yield();
            } while (stepTimer + moveTimer < 1.0f && rankLogic.PlayerRank > 1);

            rankUpdated?.Invoke();
            _layoutUI.UpdateSlots();
            _layoutUI.ActivatePlayerSlot(_playerSlot);

            // Base height read once, so each tween update sets an offset from it instead of adding
            // to the last one.
            float playerSlotDeltaY = _playerSlot.RectTransform.anchoredPosition.y;

            if (rankLogic.PlayerRank > 1)
            {
                Tween moveDownTween = null;

                int initialScoreGain = _leaderboardAnimationData.PlayerData.ScoreIncrease;
                _leaderboardAnimationData.PlayerData.ScoreIncrease = 100000;
                // Slides the slot down by 75 times the layout's x scale over 0.2 seconds of
                // DOTween's own clock, not _layoutUI.Time.
                moveDownTween = DOVirtual.Float(0, 1, 0.2f,
                    val =>
                    {
                        _playerSlot.RectTransform.anchoredPosition = new Vector2(_playerSlot.RectTransform.anchoredPosition.x, playerSlotDeltaY - val * (75f * _layoutUI.transform.localScale.x));
                    });

                moveDownTween.Play();
                while (moveDownTween.IsPlaying())
                    await Task.Yield();

                _leaderboardAnimationData.PlayerData.ScoreIncrease = initialScoreGain;
            }
            ScalePlayerSlotAsync(Vector3.one * LeaderboardConfig.Instance.IdleAnimationScale, LeaderboardConfig.Instance.ScalePlayerAnimationTime, cancelToken);
            
            // The score is shown only for a positive gain and when the player is above the last
            // slot.
            if (_leaderboardAnimationData.PlayerData.ScoreIncrease > 0 && rankLogic.PlayerRank < _layoutUI.Slots.Count)
            {
                _playerSlot.UpdateScore(_leaderboardAnimationData.PlayerData.ScoreIncrease);
            }

            // Holds until the summed score duration has passed since stepping began, or until
            // ScoreIncrease is no longer positive.
            while (playerSlotCounterStartTime + durationToScoreIncrease > _layoutUI.Time && _leaderboardAnimationData.PlayerData.ScoreIncrease > 0)
            {
                await Task.Yield();
            }
        }
    }
}
