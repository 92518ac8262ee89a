namespace TalroDor.Internal.Settings.UI
{
	/// <summary>
	/// The kind of level progress bar the in-game panel drives.
	/// </summary>
	public enum PROGRESSION_BAR_TYPE
	{
		FillBar,
		Race,
		SecondType
	}
}
