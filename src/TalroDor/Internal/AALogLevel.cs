namespace TalroDor.Internal
{
	/// <summary>
	/// Implicit ints ERROR 0, WARNING 1, DEBUG 2; any numeric comparison depends on this order.
	/// </summary>
	public enum AALogLevel
	{
		ERROR,
		WARNING,
		DEBUG
	}
}
