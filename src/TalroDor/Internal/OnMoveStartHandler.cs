using System;
using UnityEngine.Events;

namespace TalroDor.Internal
{
    /// <summary>
    /// A touch or a swipe starts moving the joystick or the swipe control.
    /// </summary>
    [Serializable]
    public class OnMoveStartHandler : UnityEvent
    {
    }
}
