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

	/// <summary>
	/// The target goes up and down between -1 and 1, speed radians a second.
	/// </summary>
	private void Update()
	{
		progress += speed * Time.deltaTime;
		target.localPosition = new Vector3(target.localPosition.x, Mathf.Sin(progress), target.localPosition.z);
	}
}
