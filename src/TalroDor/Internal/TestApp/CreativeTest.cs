using UnityEngine;

namespace TalroDor.Internal.TestApp
{
	/// <summary>
	/// The creative-test mode that the test canvas drives.
	/// </summary>
	public class CreativeTest : MonoBehaviour
	{
	}
}
