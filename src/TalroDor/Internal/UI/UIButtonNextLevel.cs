using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The next-level button of a level-end panel; its Button's onClick is wired in the scene. It
    /// pops in as the claim buttons do.
    /// </summary>
    public class UIButtonNextLevel : UIButtonClaim
    {
    }
}
