/*
 * Turns the object about its local forward axis by -speed degrees per scaled second.
 */
using UnityEngine;

namespace TalraTia.Tool.Shop
{
	public class RotateObject : MonoBehaviour
	{
		public float speed;

		public void Update()
		{
			this.transform.Rotate(Vector3.forward, -this.speed * Time.deltaTime);
		}
	}
}
