/*
 * Destroys its own GameObject once the ParticleSystem on it, children included, has no live
 * particles, checking once per frame after Start.
 */
using System.Collections;
using UnityEngine;

namespace TalroDor.Internal
{
    public class DestroyParticleWhenEnded : MonoBehaviour
    {
        void Start()
        {
            StartCoroutine(WaitForDestroy(GetComponent<ParticleSystem>()));
        }

        IEnumerator WaitForDestroy(ParticleSystem p)
        {
            while (p.IsAlive(true))
                yield return null;
            Destroy(p.gameObject);
        }
    }
}
