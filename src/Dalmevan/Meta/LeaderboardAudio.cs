/*
 * Wraps one AudioSource: Play swaps in a main clip, PlayOneShot layers short effects over it, and
 * Stop ends the main clip.
 */
using UnityEngine;

namespace Dalmevan.Meta
{
    [RequireComponent(typeof(Leaderboard))]
    public class LeaderboardAudio : MonoBehaviour
    {
        [SerializeField] private AudioSource _audioSource;

        public void Play(AudioClip clip)
        {
            _audioSource.clip = clip;
            _audioSource.Play();
        }
        
        public void PlayOneShot(AudioClip clip)
        {
            _audioSource.PlayOneShot(clip);
        }
        
        public void Stop()
        {
            _audioSource.Stop();
        }
    }
}
