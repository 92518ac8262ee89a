using TalroDor.Internal.Sound;
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource with this component and blocks removing it while this component stays.
/// </summary>
[ RequireComponent( typeof( AudioSource ) ) ]
public class AAAudioSource : PooledPrefabMonobehavior
{
	public void Play( SoundManager soundManager )
	{
		Play( 1f, soundManager );
	}

	/// <summary>
	/// A source put away by SoundManager.DespawnAll comes back to play; the manager's volumeCoef
	/// is its volume.
	/// </summary>
	public void Play( float pitch, SoundManager soundManager )
	{
		gameObject.SetActive( true );
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.pitch = pitch;
		audioSource.volume = soundManager.volumeCoef;
		audioSource.Play();
	}

	public void Stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
