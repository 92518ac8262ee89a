// Stand-in for the DalmevanTune remote-settings service (its server and the client types the game
// reads, namespace CysaZo): there is no server here. It answers with nothing remote, so the game's
// defaults apply, unless a test sets values in RemoteValues. Each answer is printed on standard
// error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaZo
{
    /// <summary>The remote settings: a value for each key the server holds.</summary>
    public class RemoteSettings : Dictionary<string, ABTestRemoteSettingsValue>
    {
    }

    /// <summary>One remote value, as text; the default value is one the server did not send.</summary>
    public struct ABTestRemoteSettingsValue
    {
        readonly string value;

        public ABTestRemoteSettingsValue(string value)
        {
            this.value = value;
        }

        public string GetValue(out bool found)
        {
            found = value != null;
            return value;
        }
    }

    public static class DalmevanTuneServer
    {
        /// <summary>What the server holds, by key: empty unless a test sets values.</summary>
        public static readonly Dictionary<string, string> RemoteValues = new Dictionary<string, string>();

        /// <summary>The server's item of type T: the remote settings when it holds values, else none (null).</summary>
        public static T GetItem<T>() where T : class
        {
            if (typeof(T) != typeof(RemoteSettings) || RemoteValues.Count == 0)
            {
                Console.Error.WriteLine("[RemoteSettings] " + typeof(T).Name + ": nothing remote");
                return null;
            }
            var settings = new RemoteSettings();
            foreach (var pair in RemoteValues)
                settings[pair.Key] = new ABTestRemoteSettingsValue(pair.Value);
            Console.Error.WriteLine("[RemoteSettings] " + typeof(T).Name + ": " + string.Join(", ", RemoteValues.Select(p => p.Key + "=" + p.Value)));
            return settings as T;
        }
    }
}
