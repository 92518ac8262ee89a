/*
 * Keeps one instance and, after each frame's updates while gameIsStarted is true, raises
 * OnLateUpdateManager carrying that flag.
 */
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    public class LateUpdateManager : MonoBehaviour
    {
        public static LateUpdateManager instance;

        [SerializeField] AAGameEventBool OnLateUpdateManager = null;
        [SerializeField] GlobalBool gameIsStarted = null;

        bool isAwake = false;

        void Awake()
        {
            // A duplicate destroys only this component, not its GameObject.
            if (instance != null)
                Destroy(this);
            else instance = this;
        }

        void LateUpdate()
        {
            if (gameIsStarted.value)
            {
                // Raised only inside the check, so listeners only ever receive true.
                OnLateUpdateManager.Raise(gameIsStarted.value);
                isAwake = true;
            }
        }
    }
}
