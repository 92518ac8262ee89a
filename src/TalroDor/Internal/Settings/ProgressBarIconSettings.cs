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

        public bool isReverse;

        /// <summary>
        /// Word after the step count, e.g. "/8 missing".
        /// </summary>
        public string missing = "missing";

        /// <summary>
        /// Steps that fill one star.
        /// </summary>
        public int stepsForAStar = 3;

        public int loop;

        /// <summary>
        /// The icon jumps to scaleMultiplier, then eases to punchScale over punchScaleDuration.
        /// </summary>
        public float scaleMultiplier = 1.2f;
        public float punchScale = 1f;
        public float punchScaleDuration = 0.3f;
        public DG.Tweening.Ease punchScaleAnim = DG.Tweening.Ease.OutBack;

        public TMPro.TMP_FontAsset progressionFont;
        public Color backgroundColor = Color.white;
        public Color outlineColor = Color.white;
        public Color bonusOutlineColor = Color.white;

        /// <summary>
        /// Icon shown on the gauge in a bonus level.
        /// </summary>
        public Sprite bonusIcon;

        public override void INIT()
        {
        }
    }
}
