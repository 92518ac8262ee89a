/*
 * Gives a MonoBehaviour type a static Instance that finds an object of type T with
 * FindObjectOfType on first read and caches it. The cache is cleared when any object of this type
 * is destroyed or the application quits, so the next read searches the scene again. Subclasses add
 * teardown by overriding OnDestroySpecific, which runs before the cache is cleared.
 */
using UnityEngine;

namespace TalraTia.Tech
{
    public class SingletonMB<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance = null;
        private static object _lock = new object();

        /// <summary>
        /// The first active instance in the scene, found on first use.
        /// </summary>
        public static T Instance
        {
            get
            {
                // Unity's overloaded == treats a destroyed object as null, so a stale reference
                // also triggers a new search. The result stays null if no object of type T exists.
                if (_instance == null)
                    _instance = FindObjectOfType<T>();
                return _instance;
            }
        }

        private static bool _isQuitting = false;


        /// <summary>
        /// Toggles the instance's first child, not the instance itself. Instance must be found and
        /// must have at least one child.
        /// </summary>
        public static void SetActive(bool _Active) => Instance.transform.GetChild(0).gameObject.SetActive(_Active);

        private void OnDestroy()
        {
            OnDestroySpecific();
            // This clears the shared cache whichever object of this type is destroyed, not just
            // the cached one.
            _instance = null;
            _isQuitting = true;
        }

        public virtual void OnApplicationQuit() => _instance = null;

        protected virtual void OnDestroySpecific()
        {
        }
    }
}
