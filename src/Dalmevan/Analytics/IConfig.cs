namespace Dalmevan.Analytics
{
    /// <summary>
    /// Configuration parameters for analytics behavior
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// Interval between event sending loop processes
        /// </summary>
        int GetSenderWaitIntervalSeconds();

        /// <summary>
        /// Max number of events in a file
        /// </summary>
        int GetMaxNumberOfEventsPerFile();

        /// <summary>
        /// The list of event to be sent
        /// </summary>
        string[] EnabledEvents();

        /// <summary>
        /// The interval after which the session id is renewed
        /// </summary>
        int SessionIdRenewalIntervalInSeconds();
    }
}
