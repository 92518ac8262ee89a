using System;

namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// A module's counts: the tries it has had, and the times it was found available.
	/// </summary>
	[Serializable]
	public class RVModuleData
	{
		public int currentTry;
		public int isAvailable;
	}
}
