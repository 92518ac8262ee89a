/*
 * Stores a level as a ScriptableObject asset: a grid size, two integer arrays and a progression
 * setting.
 */
using UnityEngine;

namespace TalroDor.Internal
{
	public class LevelDatasSOBase : ScriptableObject
	{
		/// <summary>
		/// The field is still saved with the asset, but the inspector does not show it for hand
		/// editing.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		public int[] gridData;

		public Vector2Int gridSize;

		public int[] levelGrid;

		public LevelProgression progression_strat;
	}
}
