using TalroDor.Internal;

public class ABTestHandler : ABTestHandlerInterface
{
	/// <summary>
	/// Static, so all callers share this single handler reference.
	/// </summary>
	static public ABTestHandler instance;

	public GlobalBool useGridStepToBonus;

	public GlobalInt totalStepsToBonus;

	public GlobalInt colorManagerColorFrequencyChange;

	public override void Start()
	{
	}

	public override void UpdateCohort()
	{
	}

	public override void ResetGlobalVariableABTest()
	{
	}
}
