using DG.Tweening;
using UnityEngine;

public class MoveSinus : MonoBehaviour
{
	[SerializeField] private float speed;

	[SerializeField] private Transform target;

	/// <summary>
	/// Not serialized, so progress starts at zero whenever the component is created.
	/// </summary>
	private float progress;

	private void Update()
	{
	}
}
