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
	}
}
