/*
 * A ScriptableObject asset, created from the "AA/Joystick Settings" menu, that holds the joystick
 * tuning. AAJoystickInterface reads its radii, scaled by density, along with its shown alpha,
 * swipe gain and swipe lerp rate. The serialization hooks only call the base class.
 */
using TalroDor.Plugins;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace TalroDor.Internal
{
	[CreateAssetMenu (fileName = "Joystick Settings", menuName = "AA/Joystick Settings")]
	public class AAJoystickSettings : SerializedScriptableObject
	{
		[SerializeField] public JOYSTICK_MODE joystickMode = JOYSTICK_MODE.STATIC;

		public float canvasGroupAlpha = 1f;

		/// <summary>
		/// The interface also compares this value directly against the swipe length in world units
		/// to choose a branch.
		/// </summary>
		[Range (0.001f, 1f)]
		[SerializeField]
		public float joystickRadius = 0.27f;
		[Range (0.001f, 1f)]
		[SerializeField]
		public float thumbRadius = 0.15f;

		[Range (0f, 1f)]
		[SerializeField]
		public float dragRadius = 0f;
		[Range (0f, 1f)]
		[SerializeField]
		public float deadRadius = 0f;

		[Range (0.1f, 1f)]
		[SerializeField]
		public float joysticklerp = 0.2f;
		[Range (0.1f, 1f)]
		[SerializeField]
		public float dragLerp = 0.2f;

		/// <summary>
		/// Scales deltaTime in the thumb lerp, so 0 leaves the thumb still for short swipes.
		/// </summary>
		[Range (0f, 1f)]
		[SerializeField]
		public float swipeLerp = 0f;
		[SerializeField]
		public float swipeCoef = 0f;
		[SerializeField]
		public float swipeMaxSpeed = 0f;

		protected override void OnBeforeSerialize()
		{

			base.OnBeforeSerialize ();
		}

		protected override void OnAfterDeserialize()
		{
			base.OnAfterDeserialize ();
		}
	}

}
