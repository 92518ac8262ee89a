/*
 * Serializable class whose only method accepts a Transform and changes nothing.
 */
using System;
using UnityEngine;

namespace TalroDor.Internal
{
	[Serializable]
	public class AALocalPositions
	{
		public void SetLocalPositions(Transform t)
		{
		}
	}
}
