using TalroDor.Internal.Settings;

namespace TalroDor.Internal
{
	/// <summary>
	/// Built on SOSingleton of itself, it exposes one list of nicknames.
	/// </summary>
	public class NicknameManager : SOSingleton<NicknameManager>
	{
		public GlobalListString nicknames;
	}
}
