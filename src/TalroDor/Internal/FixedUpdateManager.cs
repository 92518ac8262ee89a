/*
 * Keeps one instance and, on each physics step while gameIsStarted is true, raises two events so
 * listeners get fixed-step ticks without their own FixedUpdate.
 */
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    public class FixedUpdateManager : MonoBehaviour
    {
        public static FixedUpdateManager instance;

        [SerializeField] AAGameEvent OnFixedUpdate = null;
        [SerializeField] AAGameEventBool OnFixedUpdateBool = null;
        [SerializeField] GlobalBool gameIsStarted = null;

        bool isAwake = false;

        void Awake()
        {
            // A second copy destroys only its own component; the static instance stays the first
            // one.
            if (instance != null)
                Destroy(this);
            else instance = this;
        }

        void FixedUpdate()
        {
            if (gameIsStarted.value)
            {
                OnFixedUpdate.Raise();
                // Inside this branch the flag is true, so this event only ever carries true.
                OnFixedUpdateBool.Raise(gameIsStarted.value);
                isAwake = true;
            }
        }
    }
}
