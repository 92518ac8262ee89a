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

	/// <summary>
	/// The install date and the cohort are written in Awake; the cohort's values are then loaded.
	/// </summary>
	public override void Start()
	{
		instance = this;
		UpdateCohort();
	}

	/// <summary>
	/// Loads the remote settings into the A/B asset, then raises OnABTestInitialized.
	/// </summary>
	public override void UpdateCohort()
	{
		_ABTestHandlerSO.DOUpdateCohort();
		base.UpdateCohort();
	}

	public override void ResetGlobalVariableABTest()
	{
		_ABTestHandlerSO.DOResetGlobalVariableABTest();
	}
}
