namespace TalroDor.Internal
{
	/// <summary>
	/// How a level's progression target is set: the minimum value, or raised from the current one.
	/// </summary>
	public enum LevelProgression
	{
		MinProgression_Value,
		CurrentProgression_IncreaserValue
	}
}
