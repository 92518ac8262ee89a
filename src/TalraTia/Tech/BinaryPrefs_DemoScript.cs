/*
 * A MonoBehaviour whose Start is empty, so attaching it does nothing.
 */
using UnityEngine;

namespace TalraTia.Tech
{
	public class BinaryPrefs_DemoScript : MonoBehaviour
	{
		private void Start()
		{
		}
	}
}
