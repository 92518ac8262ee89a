/*
 * After each enable, waits for the attached ParticleSystem's main duration and then deactivates
 * its own GameObject. OnDisable stops the wait, so an early disable never leaves a pending
 * deactivation for the next enable.
 */
using System.Collections;
using UnityEngine;

namespace TalroDor.Internal
{
    public class ParticleDespawn : MonoBehaviour
    {
        Coroutine coroutine;
        ParticleSystem emitter;

        void OnEnable()
        {
            // The emitter is fetched on every enable, before the coroutine that reads its duration
            // starts.
            emitter = GetComponent<ParticleSystem>();
            coroutine = StartCoroutine(DOStart());

        }

        void OnDisable()
        {
            StopAllCoroutines();
        }

        IEnumerator DOStart()
        {
            yield return new WaitForSeconds(emitter.main.duration);
            gameObject.SetActive(false);
        }
    }
}
