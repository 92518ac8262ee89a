using TalroDor.Internal.SOEvent;
using UnityEngine;

namespace MireNia.Signals.Raw
{
    /// <summary>
    /// The signal raised when a skin is unlocked; its callbacks are told which skin.
    /// </summary>
    public class SignalUnlockSkin : ScriptableObject
    {
        public UnityEventSkin callbacks = new UnityEventSkin();
    }
}
