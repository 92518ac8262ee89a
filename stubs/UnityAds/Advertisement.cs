// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): there is no ad network here.
// Initialize makes the SDK ready with every placement filled; Load and Show are recorded and
// printed, and a shown ad reports that it was watched to the end (ShowResult.Finished).
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>The placements shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode = false) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Load(string placementId) => Console.Error.WriteLine("[Ads] load " + placementId);

        /// <summary>Before Initialize the show fails, as the SDK's does.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!isInitialized)
            {
                showOptions?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Shown.Add(placementId);
            Console.Error.WriteLine("[Ads] " + placementId + " shown and watched to the end");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
