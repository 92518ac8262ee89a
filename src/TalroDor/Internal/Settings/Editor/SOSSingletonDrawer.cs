/*
 * A serializable holder of one object reference, hidden in the inspector, with a play-mode check.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace TalroDor.Internal.Settings.Editor
{
	[Serializable]
	public class SOSSingletonDrawer<T> where T:UnityEngine.Object 
	{
		public static bool isPlaying => Application.isPlaying;

		[SerializeField, HideInInspector] private T instance;
	}
}
