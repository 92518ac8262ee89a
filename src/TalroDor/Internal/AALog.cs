/*
 * Static logging gated by a level. Each method prints only when the current level is at or above
 * its threshold, and it prefixes the message with a fixed tag plus the caller's tag. The default
 * level is VERBOSE, so all three methods print until SetLogLevel lowers it.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    /// <summary>
    /// The gating uses &gt;= on this declaration order, so reordering the members changes which
    /// messages pass.
    /// </summary>
    public enum AALogLevel 
    {
        NONE,
        RUNTIME_ERROR,
        WARNING,
        DEBUG,
        VERBOSE
    
    }
    
    
    public static class AALog 
    {
        const string TAG = "AASAUCE";
        private static bool DEBUG = Application.isEditor;
        private static AALogLevel _logLevel = AALogLevel.VERBOSE;

        public static void SetLogLevel(AALogLevel level)
        {
            _logLevel = level;
        }
    
        public static void Log(string tag, string message)
        {
            if (_logLevel >= AALogLevel.VERBOSE)
            {
                Debug.Log(Format(tag, message));
            }
        }
        public static void LogE(string tag, string message)
        {
            if (_logLevel >= AALogLevel.RUNTIME_ERROR)
            {
                Debug.LogError(Format(tag, message));
            }
        }
        public static void LogW(string tag, string message)
        {
            if (_logLevel >= AALogLevel.WARNING)
            {
                Debug.LogWarning(Format(tag, message));
            }
        }


        static string Format(string tag, string message)
        {
            // Format("Ads", "ready") gives "AASAUCE_Ads : ready".
            return $"{TAG}_{tag} : {message}";
        }
    
    }
}
