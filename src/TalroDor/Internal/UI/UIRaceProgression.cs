using TalroDor.Internal.Settings;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// A racer's mark on the race; the manager holds one for the player and a list for challengers.
    /// </summary>
    public class UIRaceProgression : AAMonoBehaviour
    {
        public Image image;

        /// <summary>
        /// The racer's name.
        /// </summary>
        public TextMeshProUGUI text;

        /// <summary>
        /// Colours the mark and the name.
        /// </summary>
        public void Setup(Color color, Color textColor)
        {
            image.color = color;
            text.color = textColor;
        }
    }
}
