using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace TalroDor.UI
{
    /// <summary>
    /// The static instance is set in Awake, so the last one awakened wins.
    /// </summary>
    public class FillImageFever : MonoBehaviour
    {
        public static FillImageFever instance;

        public Image fillImage;

        public float progress
        {
            get
            {
                return m_progress;
            }

            set { m_progress = value; }
        }

        public float m_progress;

        public float min;

        public bool enableHora, enableFlamme, isFever, isInFeverAndNotLast;

        /// <summary>
        /// Adds to the gauge's own progress and shows it.
        /// </summary>
        public void AddProgress(float f)
        {
            progress += f;

            DOUpdate(isFever);
        }
        
        /// <summary>
        /// The threshold is halfway between min and full. For example, min 0.6 gives 0.8.
        /// </summary>
        public bool isMiddle => (fillImage.fillAmount > min + (1 - min) / 2);

        void Awake()
        {
            instance = this;

            fillImage.fillAmount = 0;
        }

        public void DOUpdate(bool isJumping)
        {
            float t = fillImage.fillAmount;

            min = isJumping ? 0.3f : 0.6f;

            // Maps the progress into [min, 1]. For example, with min 0.6, a progress of 0.5 gives 0.8.
            fillImage.fillAmount = progress * (1 - min) + min;

            // An empty progress while jumping shows 0 instead of min.
            if (fillImage.fillAmount == min && isJumping)
                fillImage.fillAmount = 0;

            // Animates only when the visible fill changed: a shake below full, a punch at full.
            if (t != fillImage.fillAmount)
            {
                if (fillImage.fillAmount < 1)
                    fillImage.rectTransform.DOShakeScale(.3f, .2f, 10, 300);
                else
                    fillImage.rectTransform.DOPunchScale(Vector3.one * .3f, .5f, 15, .5f);
            }
        }
    }

}
