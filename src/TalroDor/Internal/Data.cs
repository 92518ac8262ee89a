using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// Objects kept in PlayerPrefs under a key, as JSON.
    /// </summary>
    public static class Data
    {
        /// <summary>
        /// The object kept under the key, or null when none is.
        /// </summary>
        public static T Load<T>(string key) where T : class
        {
            return PlayerPrefs.HasKey(key) ? JsonUtility.FromJson<T>(PlayerPrefs.GetString(key)) : null;
        }

        public static void Save(string key, object value)
        {
            PlayerPrefs.SetString(key, JsonUtility.ToJson(value));
        }
    }
}
