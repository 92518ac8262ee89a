using System;
using System.Collections;
using UnityEngine.Advertisements;

namespace TalroDor
{
    /// <summary>
    /// Waits on the ads SDK before the ads manager starts.
    /// </summary>
    public static class MaxSdkBase
    {
        /// <summary>
        /// A coroutine: waits until the ads SDK is initialised, then runs onInitialized.
        /// </summary>
        public static IEnumerator WaitForADManagerToBeInitialized(Action onInitialized)
        {
            while (!Advertisement.isInitialized)
                yield return null;
            onInitialized();
        }
    }
}
