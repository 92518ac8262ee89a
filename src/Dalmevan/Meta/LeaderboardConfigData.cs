using UnityEngine;
using UnityEngine.Serialization;

namespace Dalmevan.Meta
{
	[CreateAssetMenu(menuName = "Dalmevan/Leaderboard/LeaderboardConfigData", fileName = "LeaderboardConfigData")]
	public class LeaderboardConfigData : ScriptableObject
	{
		/// <summary>
		/// FormerlySerializedAs keeps values saved under the old name "skip"; removing it resets
		/// them on existing assets.
		/// </summary>
		[Tooltip("If true, the leaderboard animation will be skipped.")]
		[FormerlySerializedAs("skip")]
		public bool allowAnimationSkip;

		[Tooltip("If the leaderboard animation can be skipped, a skip button will be shown, this is the delay before showing it. In seconds.")]
		public float delaySkipBtn;

		[Header("Optional")]
		[Tooltip("Sound effect to play during animation. Can be null.")]
		public AudioClip rollSFX;

		[Tooltip("Sound effect to play when user's final ranking is displayed. Can be null.")]
		public AudioClip endSFXOneShot;

		/// <summary>
		/// Range only limits inspector edits to 0.05–1; values set from code are not clamped.
		/// </summary>
		[Tooltip("Animation progression threshold to trigger a vibration. With 0.1f, you will have 10 vibrations. With 1f you will have 1 vibration.")]
		[Range(0.05f, 1f)]
		public float vibrationThreshold;
	}
}
