/*
 * Waits one frame after Start begins, then loads the scene at build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TalroDor.Internal
{
	public class LoadNextScene : MonoBehaviour
	{
		IEnumerator Start()
		{
			yield return 0;
			SceneManager.LoadScene(1);
		}
	}
}
