namespace TalraTia.Tech.RVModules
{
	/// <summary>
	/// The in-game buttons' settings: the button type that opens the RV hub's first module, and the
	/// one that opens its second.
	/// </summary>
	public class ScriptApi
	{
		public static readonly ScriptApi Instance = new ScriptApi();

		public int IGButton_addIGButton_type = 0;
		public int IGButton_addIGButton_type2 = 1;
	}
}
