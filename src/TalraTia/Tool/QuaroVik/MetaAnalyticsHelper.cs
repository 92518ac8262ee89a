/*
 * Holds the event names and custom data keys that the meta observers pass to TrackEvent. Because
 * nameof makes each string equal to its own field name, renaming a field also changes the name
 * sent to analytics.
 */
namespace TalraTia.Tool.QuaroVik
{
    public static class MetaAnalyticsHelper
    {
        /// <summary>
        /// MetaScopeAnalyticsObserver sends MetaRVMOpen on a show and MetaRVMClose on a hide.
        /// MetaRVAnalyticsObserver also sends MetaRVMClose, just before MetaRVWatched, when a
        /// rewarded video completes.
        /// </summary>
        public static readonly string MetaRVMOpen = nameof(MetaRVMOpen);
        public static readonly string MetaRVMClose = nameof(MetaRVMClose);
        public static readonly string MetaPackCollected = nameof(MetaPackCollected);
        public static readonly string MetaItemCollected = nameof(MetaItemCollected);
        public static readonly string MetaRVWatched = nameof(MetaRVWatched);

        public static readonly string Source = nameof(Source);
        public static readonly string ModuleName = nameof(ModuleName);
        public static readonly string ModuleOpenId = nameof(ModuleOpenId);
        public static readonly string ModuleOpenCount = nameof(ModuleOpenCount);

        public static readonly string PackName = nameof(PackName);
        public static readonly string Pack = nameof(Pack);

        public static readonly string ItemName = nameof(ItemName);
        public static readonly string Item = nameof(Item);
        public static readonly string ItemQuantity = nameof(ItemQuantity);

        public static readonly string RvType = nameof(RvType);
    }
}
