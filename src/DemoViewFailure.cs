using UnityEngine;
using TalraTia.Tech.FailureView;


public class DemoViewFailure : MonoBehaviour
{
	public FailureView failureView;
    // Start is called before the first frame update
    void Start()
    {
        // Opens the failure view once, when the scene starts.
        failureView.Open(FailureMessage.Localize.FAILURE_UNUSED_VIDEO, false);
    }

    
}
