/*
 * Asset edited in the Inspector that holds the leaderboard animation's tuning: skip behaviour,
 * sound clips, vibration and rank stepping, timings in seconds, and the colors and sprites for
 * entries and the screen. It only stores values. CreateAssetMenu lets instances be made from the
 * Assets menu, and the field initializers set the defaults of a newly created asset.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Dalmevan.Meta
{
	[CreateAssetMenu(menuName = "Dalmevan/Leaderboard/LeaderboardConfigData", fileName = "LeaderboardConfigData")]
	public class LeaderboardConfigData : ScriptableObject
	{
		/// <summary>
		/// FormerlySerializedAs lets values saved under the old field name skip load into
		/// allowAnimationSkip.
		/// </summary>
		[Tooltip("If true, the leaderboard animation will be skipped.")]
		[FormerlySerializedAs("skip")]
		public bool allowAnimationSkip;

		[Tooltip("If the leaderboard animation can be skipped, a skip button will be shown, this is the delay before showing it. In seconds.")]
		public float delaySkipBtn;

		/// <summary>
		/// Header here is UnityEngine's HeaderAttribute, which only draws a heading in the
		/// Inspector; the network Header class is in a namespace this file does not import.
		/// </summary>
		[Header("Optional")]
		[Tooltip("Sound effect to play during animation. Can be null.")]
		public AudioClip rollSFX;

		[Tooltip("Sound effect to play when user's final ranking is displayed. Can be null.")]
		public AudioClip endSFXOneShot;

		/// <summary>
		/// Range limits the Inspector slider to 0.05 through 1; by the tooltip's rule, 0.05 gives
		/// 20 vibrations.
		/// </summary>
		[Tooltip("Animation progression threshold to trigger a vibration. With 0.1f, you will have 10 vibrations. With 1f you will have 1 vibration.")]
		[Range(0.05f, 1f)]
		public float vibrationThreshold;

		[Header("Ranks")]
		public int RankStep = 10;
		public int Ticks = 5;
		public int AstroPassOffset = 3;
		public int RankVibrationThreshold = 1;
		[Tooltip("A rank progression sound plays every this many ranks. Must not be zero.")]
		public int ProgressTickFrequency = 1;

		[Header("Timings, in seconds")]
		public float LeaderboardInTweenTime = 0.5f;
		public float LeaderboardStayTime = 2f;
		public float LeaderboardOutTweenTime = 0.5f;
		public float TweenIntermediateTime = 0.1f;
		public float PointAddedTweenTime = 0.5f;
		public float InteractionCanvasStartDelay;
		public bool NeedInteractionCanvasEnd = true;
		public float InteractionCanvasEndDelay;
		public float DelayBeforeInvokingPostFeedback;

		[Header("Leaderboard entry")]
		public Color LeaderboardColor = Color.white;
		public Color LeaderboardBackgroundColor = Color.white;
		public Color LeaderboardTextColor = Color.white;
		public Color LeaderboardRankTextColor = Color.white;
		public Color LeaderboardScoreTextColor = Color.white;
		public Color LeaderboardAddiotionalScoreTextColor = Color.white;
		public Color LeaderboardSoundToggleButtonColor = Color.white;
		public Sprite LeaderboardSoundToggleButtonSelectedImage;
		public Sprite LeaderboardSoundToggleButtonUnselectedImage;
		public Color LeaderboardHapticToggleButtonColor = Color.white;
		public Sprite LeaderboardHapticToggleButtonSelectedImage;
		public Sprite LeaderboardHapticToggleButtonUnselectedImage;

		[Header("Screen")]
		public Color DarkeningImageColor = new Color(0f, 0f, 0f, 0.5f);
		public Sprite PlayerImageSprite;
		public float PlayerImageSpriteScale = 1f;
		public Color PlayerIdentityFrameColor = Color.white;
		public Sprite PlayerIdentityFlagSprite;
		public float PlayerIdentityFlagScale = 1f;
		public Color PlayerIdentityFlagColor = Color.white;
		public Color PlayerNameTextColor = Color.white;
		public Color PlayerNameTextSpritesColor = Color.white;
		public Color BackgroundImageColor = Color.white;
		public Color TickerTextColor = Color.white;
		public Color RibbonBackgroundColor = Color.white;
		public Color ShineImageColor = Color.white;
		public Sprite MovingBehindImageSprite;
		public Color MovingBehindImageColor = Color.white;
		public AnimationClip MovingBehindImageAnim;
		public Sprite ExplosionSprite;
		public float ExplosionAnimSpeedMultiplier = 1f;

		[Header("Sounds")]
		public AudioClip LeaderboardHideSFX;
		public AudioClip PlayerRankProgressingSFX;
	}
}
