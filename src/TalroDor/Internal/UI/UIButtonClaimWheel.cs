using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// A claim button of the bonus wheel.
    /// </summary>
    public class UIButtonClaimWheel : Button
    {
    }
}
