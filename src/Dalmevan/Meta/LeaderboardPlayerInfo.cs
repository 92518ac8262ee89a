using UnityEngine;

namespace Dalmevan.Meta
{
	/// <summary>
	/// Not marked Serializable, so Unity never saves it; fields start null until assigned.
	/// </summary>
	public class LeaderboardPlayerInfo
	{
		public Sprite playerFlag;
		public string playerName;
	}
}
