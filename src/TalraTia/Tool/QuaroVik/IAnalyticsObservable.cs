namespace TalraTia.Tool.QuaroVik
{
    /// <summary>
    /// Marks an object whose events the analytics observers may bind to.
    /// </summary>
    public interface IAnalyticsObservable
    {
    }
}
