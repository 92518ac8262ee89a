using System;
using UnityEngine.Events;

namespace TalroDor.Internal
{
    /// <summary>
    /// A short tap on the joystick.
    /// </summary>
    [Serializable]
    public class OnShortTapHandler : UnityEvent
    {
    }
}
