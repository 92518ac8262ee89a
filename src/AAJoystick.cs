using UnityEngine;
using TalroDor.Internal;

/// <summary>
/// ExecuteInEditMode makes Unity run this component's Awake in the editor outside play mode as
/// well.
/// </summary>
[System.Serializable, ExecuteInEditMode]
public class AAJoystick : AAJoystickInterface
{
	public override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// The sizes and the screen scale, for the camera that looks at the plane z = 0.
	/// </summary>
	void Start()
	{
		Init(-Camera.main.transform.position.z);
	}
}
