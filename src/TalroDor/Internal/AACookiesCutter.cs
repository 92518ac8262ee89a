using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// Small named values the AA SDK leaves on the device, such as which ad network shows the
    /// banner; each is kept in PlayerPrefs under its name.
    /// </summary>
    public static class AACookiesCutter
    {
        public static void SetCookie(string name, string value)
        {
            PlayerPrefs.SetString(name, value);
        }
    }
}
