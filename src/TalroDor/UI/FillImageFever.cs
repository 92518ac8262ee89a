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

        public void AddProgress(float f)
        {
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

        void Start()
        {
            // Needs GameManager.Instance and both stamps to exist by Start.
            enableFlamme = GameManager.Instance.allStamps[Stamp.TypeStamp.Flamme].GetComponent<Stamp>().activate;
            enableHora = GameManager.Instance.allStamps[Stamp.TypeStamp.Hora].GetComponent<Stamp>().activate;
        }

        public void DOUpdate(bool isJumping)
        {
            float t = fillImage.fillAmount;
            fillImage.fillAmount = progress;

            min = isJumping ? 0.3f : 0.6f;

            // Maps the fill into [min, 1]. For example, with min 0.6, a fill of 0.5 gives 0.8. The
            // image shows the previous progress.
            progress = fillImage.fillAmount * (1 - min) + min;

            // An empty fill while jumping resets progress to 0 instead of min.
            if (progress == min && isJumping)
                progress = 0;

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
