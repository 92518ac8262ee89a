using System;

namespace TalraTia.Tech
{
    /// <summary>
    /// Game events posted by name with the object they concern, to whoever listens (OnEvent).
    /// </summary>
    public static class NotificationCenter
    {
        public static event Action<string, object> OnEvent;

        public static void DoActionOnEvent<T>(string _eventName, T _value) => OnEvent?.Invoke(_eventName, _value);
    }

    public static class NotificationConstants
    {
        public const string ITEM_OPENED = nameof(ITEM_OPENED);
    }
}
