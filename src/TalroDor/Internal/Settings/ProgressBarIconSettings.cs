using TalroDor.Internal.Settings;
using UnityEngine;

namespace TalroDor.Internal.Settings
{
    [CreateAssetMenu(fileName = "ProgressBarIconSettings", menuName = "AA/ProgressBarIconSettings")]
    public class ProgressBarIconSettings : SOSingleton<ProgressBarIconSettings>
    {
        /// <summary>
        /// Null when no sprite is assigned in the asset.
        /// </summary>
        public Sprite spriteBarIcon;
        public bool showIcon;
        public bool showTextProgression;
        public bool scaleIcon;

        /// <summary>
        /// Header only labels the Inspector; the star fields below are ordinary serialized fields.
        /// </summary>
        [Header("stars")]
        public bool useStars;
        public bool weLoseStars;
        public float stars1Value;
        public float stars2Value;
        public float stars3Value;

        public override void INIT()
        {
        }
    }
}
