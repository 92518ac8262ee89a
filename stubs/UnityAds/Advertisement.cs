// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): there is no ad network here.
// Initialize makes the SDK ready with every placement filled; Load and Show are recorded and
// printed on standard error, and a shown ad reports to its listener that it was watched to the
// end. A banner is printed when it is shown and when it is hidden. Before Initialize, loads and
// shows fail, as the SDK's do.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum UnityAdsInitializationError { UNKNOWN, INTERNAL_ERROR, INVALID_ARGUMENT, AD_BLOCKER_DETECTED }

    public enum UnityAdsLoadError { INITIALIZE_FAILED, INTERNAL_ERROR, INVALID_ARGUMENT, NO_FILL, TIMEOUT, UNKNOWN }

    public enum UnityAdsShowError { NOT_INITIALIZED, NOT_READY, VIDEO_PLAYER_ERROR, INVALID_ARGUMENT, NO_CONNECTION, ALREADY_SHOWING, INTERNAL_ERROR, UNKNOWN }

    public enum UnityAdsShowCompletionState { SKIPPED, COMPLETED, UNKNOWN }

    public interface IUnityAdsInitializationListener
    {
        void OnInitializationComplete();
        void OnInitializationFailed(UnityAdsInitializationError error, string message);
    }

    public interface IUnityAdsLoadListener
    {
        void OnUnityAdsAdLoaded(string placementId);
        void OnUnityAdsFailedToLoad(string placementId, UnityAdsLoadError error, string message);
    }

    public interface IUnityAdsShowListener
    {
        void OnUnityAdsShowFailure(string placementId, UnityAdsShowError error, string message);
        void OnUnityAdsShowStart(string placementId);
        void OnUnityAdsShowClick(string placementId);
        void OnUnityAdsShowComplete(string placementId, UnityAdsShowCompletionState showCompletionState);
    }

    public class BannerLoadOptions
    {
        public Action loadCallback;
        public Action<string> errorCallback;
    }

    public class BannerOptions
    {
        public Action clickCallback;
        public Action hideCallback;
        public Action showCallback;
    }

    public static class Advertisement
    {
        /// <summary>The placements shown, in order (banners not included).</summary>
        public static readonly List<string> Shown = new List<string>();

        public static bool isInitialized { get; private set; }

        /// <summary>
        /// gameId and testMode are ignored here, and initialization completes at once and never
        /// fails. The SDK initializes in the background and can report OnInitializationFailed.
        /// </summary>
        public static void Initialize(string gameId, bool testMode, IUnityAdsInitializationListener initializationListener)
        {
            isInitialized = true;
            initializationListener?.OnInitializationComplete();
        }

        /// <summary>
        /// This is true for every placement once initialized. The SDK's IsReady answers for the
        /// given placement.
        /// </summary>
        public static bool IsReady(string placementId) => isInitialized;

        public static void Load(string placementId, IUnityAdsLoadListener loadListener)
        {
            if (!isInitialized)
            {
                loadListener?.OnUnityAdsFailedToLoad(placementId, UnityAdsLoadError.INITIALIZE_FAILED, "not initialized");
                return;
            }
            Console.Error.WriteLine("[Ads] load " + placementId);
            loadListener?.OnUnityAdsAdLoaded(placementId);
        }

        /// <summary>
        /// Show needs no earlier Load here, whereas the SDK reports NOT_READY for a placement it
        /// has not loaded.
        /// </summary>
        public static void Show(string placementId, IUnityAdsShowListener showListener)
        {
            if (!isInitialized)
            {
                showListener?.OnUnityAdsShowFailure(placementId, UnityAdsShowError.NOT_INITIALIZED, "not initialized");
                return;
            }
            Shown.Add(placementId);
            showListener?.OnUnityAdsShowStart(placementId);
            Console.Error.WriteLine("[Ads] " + placementId + " shown and watched to the end");
            showListener?.OnUnityAdsShowComplete(placementId, UnityAdsShowCompletionState.COMPLETED);
        }

        public static class Banner
        {
            static BannerOptions showing;

            public static void Load(string placementId, BannerLoadOptions options)
            {
                if (!isInitialized)
                {
                    options?.errorCallback?.Invoke("not initialized");
                    return;
                }
                Console.Error.WriteLine("[Ads] load banner " + placementId);
                options?.loadCallback?.Invoke();
            }

            public static void Show(string placementId, BannerOptions options)
            {
                showing = options ?? new BannerOptions();
                Console.Error.WriteLine("[Ads] banner " + placementId + " shown");
                showing.showCallback?.Invoke();
            }

            /// <summary>
            /// destroy is ignored here. The SDK also destroys the banner when destroy is true.
            /// </summary>
            public static void Hide(bool destroy = false)
            {
                if (showing == null)
                    return;
                var hidden = showing;
                showing = null;
                Console.Error.WriteLine("[Ads] banner hidden");
                hidden.hideCallback?.Invoke();
            }
        }
    }
}
