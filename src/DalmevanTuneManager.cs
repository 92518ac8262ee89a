using CysaZo;

public class DalmevanTuneManager
{
    /// <summary>
    /// The item of type T the remote settings server answers with, or a new default T when it has
    /// none. Each call asks the server again; nothing is cached.
    /// </summary>
    public static T GetItemOrDefault<T>() where T : class, new()
    {
        return DalmevanTuneServer.GetItem<T>() ?? new T();
    }
}
