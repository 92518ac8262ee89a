/*
 * Turns leaderboard events into heavy haptic impacts, each gated by HapticHelper.vibrationEnabled
 * at call time; Initialize sets the climbing threshold used by VibrateWhenRankClimbing.
 */
using UnityEngine;
using CyveBex.Internal;
using TalroDor.Internal;

namespace Dalmevan.Meta
{
    [RequireComponent(typeof(Leaderboard))]
    public class LeaderboardHaptic : MonoBehaviour
    {
        private int _rankVibrationThreshold;
        
        // Public API

        public void Initialize(int rankVibrationThreshold)
        {
            _rankVibrationThreshold = rankVibrationThreshold;
        }
        
        // Feedbacks --------------------

        public void VibrateOnAnimationStart()
        {
            Vibrate();
        }

        public void VibrateOnAnimationEnd()
        {
            Vibrate();
        }

        /// <summary>
        /// Vibrates every rankVibrationThreshold ranks of the climb.
        /// </summary>
        public void VibrateWhenRankClimbing(int rank)
        {
            // With threshold 10, ranks 10, 20 and 30 vibrate; a threshold of 0, as when Initialize
            // was never called, makes this integer modulo throw DivideByZeroException.
            if (rank % _rankVibrationThreshold == 0)
                Vibrate();
        }

        private void Vibrate()
        {
            if (HapticHelper.vibrationEnabled)
            {
                HapticHelper.HeavyImpact();
            }
        }
    }
}
