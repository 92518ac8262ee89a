using System.Collections.Generic;

namespace TalraTia.BackEnd.Objectification
{
	/// <summary>
	/// What the RV modules keep by module name: the showings to skip at first, the videos that may
	/// still be skipped, the chests given a session; and whether a module is playing.
	/// </summary>
	public class SaveData
	{
		public static SaveData Instance { get; } = new SaveData();

		public readonly Dictionary<string, int> firstTime = new Dictionary<string, int>();
		public readonly Dictionary<string, int> rvSkips = new Dictionary<string, int>();
		public readonly Dictionary<string, int> oneChestPerSession = new Dictionary<string, int>();
		public bool isPlaying;
	}
}
