/// <summary>
/// Contract for an A/B test service: initialize it, then read values.
/// </summary>
public interface IABTestManager
{
	void Init();

	string[] GetAbTestValues();
}
