/*
 * Serializable disc settings: range, minimum and maximum radius, and radius factor, all zero by
 * default.
 */
using UnityEngine;

namespace TalraTia.Tech.Items {
[System.Serializable]
public class Disc
{
	#region variables
	public float range = 0;
	public float radiusMin = 0;
	public float radiusMax = 0;
	public float radiusFactor = 0;
	#endregion
}
}
