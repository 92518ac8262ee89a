using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The game's effects played from anywhere: a copy of the effect is spawned and played.
    /// An effect left empty in the settings plays nothing.
    /// </summary>
    public static class TalroDorState
    {
        public static void PlayFirework(ParticleSystem fx, float delay)
        {
            DOVirtual.DelayedCall(delay, () => PlayFeedBack(fx));
        }

        public static void PlayFeedBack(ParticleSystem fx)
        {
            if (fx == null)
                return;
            Object.Instantiate(fx).Play();
        }
    }
}
