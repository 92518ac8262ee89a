/*
 * Spins about local forward by -speed degrees per second, ignoring Time.timeScale.
 */
using UnityEngine;

namespace TalraTia.Tool.Shop
{
	public class RotateObjectUnscaled : MonoBehaviour
	{
		public float speed;

		public void Update()
		{
			this.transform.Rotate(Vector3.forward, -this.speed * Time.unscaledDeltaTime);
		}
	}
}
