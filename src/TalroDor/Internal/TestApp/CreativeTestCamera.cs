using UnityEngine;

namespace TalroDor.Internal.TestApp
{
	/// <summary>
	/// The camera the creative-test canvas moves.
	/// </summary>
	public class CreativeTestCamera : MonoBehaviour
	{
	}
}
