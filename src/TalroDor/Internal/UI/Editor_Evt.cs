using System;
using System.Collections.Generic;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Named events of the editor tools, e.g. "ExplicitelyChanged" when a setting is changed by
    /// hand. Each name keeps the callbacks registered for it.
    /// </summary>
    public static class Editor_Evt
    {
        private static readonly Dictionary<string, Action<string, string>> events = new Dictionary<string, Action<string, string>>();

        public static void RegisterEvent(string eventName, Action<string, string> callback)
        {
            events.TryGetValue(eventName, out Action<string, string> callbacks);
            events[eventName] = callbacks + callback;
        }
    }
}
