using TalroDor.Internal.CPM;
using TalroDor.Internal.Settings;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Declares nothing here; the manager holds one for the player and a list for challengers.
    /// </summary>
    public class UIRaceProgression : AAMonoBehaviour
    {
    }
}
