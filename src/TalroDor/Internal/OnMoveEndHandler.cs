using System;
using UnityEngine.Events;

namespace TalroDor.Internal
{
    /// <summary>
    /// The finger is lifted: the move ends.
    /// </summary>
    [Serializable]
    public class OnMoveEndHandler : UnityEvent
    {
    }
}
