using UnityEngine;

namespace TalraTia.Tech.Buttons
{
    /// <summary>
    /// The light that sweeps over a button, shown while the button is not held.
    /// </summary>
    public class Shine : MonoBehaviour
    {
    }
}
