namespace TalraTia.Tech.FailureView
{
    /// <summary>
    /// The messages the failure view shows.
    /// </summary>
    public static class FailureMessage
    {
        /// <summary>
        /// A message by its localization term, "Failure/" and its name.
        /// </summary>
        public enum Localize
        {
            FAILURE_UNUSED_VIDEO
        }
    }
}
