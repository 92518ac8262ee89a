using UnityEngine;

namespace TalroDor.Internal
{
	/// <summary>
	/// Base of the global value assets; the asset's name tells them apart.
	/// </summary>
	public class IGlobalValueSO : ScriptableObject
	{
	}
}
