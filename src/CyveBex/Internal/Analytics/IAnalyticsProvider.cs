/*
 * Contract for an analytics backend that is initialized with a user consent flag.
 */
namespace CyveBex.Internal.Analytics
{
    internal interface IAnalyticsProvider
    {
        void Initialize(bool consent);
    }
}
