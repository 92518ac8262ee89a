/*
 * Keeps one instance and, each frame, raises OnUpdate only while gameIsStarted is true, but raises
 * OnUpdateBool every frame with the flag's current value, so its listeners also receive false.
 */
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    public class UpdateManager : MonoBehaviour
    {
        public static UpdateManager instance = null;

        [SerializeField] AAGameEvent OnUpdate = null;
        [SerializeField] AAGameEventBool OnUpdateBool = null;
        [SerializeField] GlobalBool gameIsStarted = null;

        bool isAwake = false;

        void Awake()
        {
            // A duplicate destroys only this component, not its GameObject.
            if (instance != null)
                Destroy(this);
            else instance = this;
        }

        async void Update()
        {
            if (gameIsStarted.value)
            {
                OnUpdate.Raise();
            }

            OnUpdateBool.Raise(gameIsStarted.value);
            isAwake = true;
        }
    }
}
