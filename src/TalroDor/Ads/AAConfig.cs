using System;
using System.Globalization;
using CysaZo;

namespace TalroDor.Ads
{
    /// <summary>
    /// The ads' settings: each key's value in the remote settings, or its default.
    /// </summary>
    public class AAConfig
    {
        public static readonly AAConfig Instance = new AAConfig();

        public readonly Config config = new Config();

        public class Config
        {
            public T Get<T>(string key)
            {
                DalmevanTuneManager.GetItemOrDefault<RemoteSettings>().TryGetValue(key, out var remote);
                var value = remote.GetValue(out bool found);
                return found ? (T) Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : default;
            }
        }
    }
}
