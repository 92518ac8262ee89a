using UnityEngine;
using System.Runtime.CompilerServices;


/// <summary>
/// Inherit from this base class to create a singleton.
/// e.g. public class MyClassName : Singleton<MyClassName> {}
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    // Check to see if we're about to be destroyed.
    private static bool applicationIsQuitting = false;
    /// <summary>
    /// Access singleton instance through this propriety.
    /// </summary>
    public static T Instance
    {
        get
        {
            // OnDestroy of any instance sets this flag, so once one is destroyed Instance returns
            // null for the rest of the run.
            if (applicationIsQuitting)
            {
                return null;
            }

            // The read is locked, so threads share one lock object. The first active instance in
            // the scene is found on first use.
            lock (_lock)
            {
                if (_instance == null)
                    _instance = FindObjectOfType<T>();
                return _instance;
            }
        }
    }

    private static T _instance;

    private static object _lock = new object();

    public void OnDestroy()
    {
        applicationIsQuitting = true;
    }
}
