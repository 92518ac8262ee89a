/// <summary>
/// The free chest's settings: the time between two free chests, in milliseconds.
/// </summary>
public static class FreeChestSystem
{
	public static int CONFIG_DELAY_MAX;
}
