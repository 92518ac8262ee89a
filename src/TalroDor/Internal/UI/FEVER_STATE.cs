namespace TalroDor.Internal.UI
{
	/// <summary>
	/// Where the fever meter stands: empty, filling, full enough to be triggered, in fever, or done.
	/// </summary>
	public enum FEVER_STATE
	{
		EMPTY,
		FILLING,
		READY_TO_TRIGGER,
		ACTIVATED,
		FOUND
	}
}
