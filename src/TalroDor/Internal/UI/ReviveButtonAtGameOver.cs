using UnityEngine;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// The revive button of the game-over panel.
    /// </summary>
    public class ReviveButtonAtGameOver : MonoBehaviour
    {
    }
}
