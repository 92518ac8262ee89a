public class DalmevanTuneManager
{
    /// <summary>
    /// Always returns a new default-constructed T, and nothing is looked up or cached.
    /// </summary>
    public static T GetItemOrDefault<T>() where T : class, new()
    {
        return new T();
    }
}
