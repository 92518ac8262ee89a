namespace TalroDor.Internal
{
    /// <summary>
    /// Values the remote config may change; each holds its default until then.
    /// </summary>
    public static class AARemoteConfig
    {
        /// <summary>
        /// Whether ads may be shown at all.
        /// </summary>
        public static bool CAN_DISPLAY_ADS = true;
    }
}
