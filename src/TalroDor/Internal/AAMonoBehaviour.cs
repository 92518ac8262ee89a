using UnityEngine;

namespace TalroDor.Internal
{
	public class AAMonoBehaviour : MonoBehaviour
	{
	}
}
