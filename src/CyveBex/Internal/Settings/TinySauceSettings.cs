using UnityEngine;

namespace CyveBex.Internal.Settings
{
    /// <summary>
    /// The settings asset of the TinySauce SDK, referenced by the AASauce settings.
    /// </summary>
    public class TinySauceSettings : ScriptableObject
    {
    }
}
