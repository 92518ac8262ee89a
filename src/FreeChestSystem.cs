/// <summary>
/// The free chest's settings.
/// </summary>
public static class FreeChestSystem
{
	/// <summary>
	/// The wait between two free chests, in milliseconds.
	/// </summary>
	public static int CONFIG_DELAY_MAX;
}
