using UnityEngine;

namespace TalroDor.Internal
{
    public partial class HapticEditorSoundHelper : MonoBehaviour
    {
        public AudioSource audioSource;
        public AudioClip clip;
        static HapticEditorSoundHelper instance;

        void Awake()
        {
            // Each Awake overwrites instance, so the most recently awoken helper receives all
            // later calls.
            instance = this;
            // Only the AudioSource's clip is cleared; the separate clip field keeps its assigned
            // value.
            this.audioSource.clip = null;
        }

        public static void HeavyImpact()
        {
            // Only this method tolerates a missing instance. The other static methods use instance
            // directly.
            if (instance == null)
                return;
            // Stopping first cancels any pattern still running, so a new pattern never overlaps
            // the previous one.
            instance.StopAllCoroutines();
            instance.StartCoroutine(instance.ieeHeavyImpact());
        }


        public static void MediumImpact()
        {
            instance.StopAllCoroutines();
            instance.StartCoroutine(instance.ieeMediumImpact());
        }


        public static void LightImpact()
        {
            instance.StopAllCoroutines();
            instance.StartCoroutine(instance.ieeLightImpact());
        }

        public static void Selection()
        {
            instance.StopAllCoroutines();
            instance.StartCoroutine(instance.ieeSelection());
        }

        public static void Success()
        {

            // The stop happens at once, but the new coroutine starts only when AATools.DelayAction
            // fires its action.
            instance.StopAllCoroutines();
            // The loop runs once with i = 0, so the delay is 0 * 0.3 = 0 s.
            for (int i = 0; i < 1; i++)
            {
                // The lambda captures a per-iteration copy of the index rather than the loop
                // variable.
                int next = i;
                System.Action a = () =>
                {
                    instance.StartCoroutine(instance.ieeSuccess());
                };

                AATools.DelayAction(next * 0.3f, a);
            }
        }

        public static void Failure()
        {
            instance.StopAllCoroutines();
            for (int i = 0; i < 1; i++)
            {
                int next = i;
                System.Action a = () =>
                {
                    instance.StartCoroutine(instance.ieeFailure());
                };

                AATools.DelayAction(next * 0.3f, a);
            }
        }

        public static void Warning()
        {
            instance.StopAllCoroutines();
            for (int i = 0; i < 1; i++)
            {
                int next = i;
                System.Action a = () =>
                {
                    instance.StartCoroutine(instance.ieeWarning());
                };

                AATools.DelayAction(next * 0.3f, a);
            }
        }
    }
}
