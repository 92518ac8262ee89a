using System;
using DG.Tweening;

namespace TalroDor.Internal
{
    public static class AATools
    {
        /// <summary>
        /// Runs the action after the delay in seconds.
        /// </summary>
        public static void DelayAction(float delay, Action action)
        {
            DOVirtual.DelayedCall(delay, () => action());
        }
    }
}
