using TalroDor.Internal.Settings.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TalroDor.Internal.Settings;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Currently only used in gridBonus
    /// </summary>
    public class UITextBestScore : MonoBehaviour
    {
        [SerializeField]
        private GameObject container;

        [SerializeField]
        private TextMeshProUGUI textBestScore;

        [SerializeField]
        private Image imageCrown;

        [SerializeField]
        private GlobalBool displayTextScore;


        private MenuManagerSettings settings => MenuManagerSettings.instance;

        /// <summary>
        /// Public, yet Unity still calls it as the Awake message; other code can also call it
        /// directly.
        /// </summary>
        public void Awake()
        {
        }

        private void Start()
        {
        }

        /// <summary>
        /// Shows the best score kept, when the score texts are on.
        /// </summary>
        public void OnGameManagerStarted()
        {
            container.SetActive(displayTextScore.value);
            textBestScore.text = BestScore.bestScore.ToString();
        }

        /// <summary>
        /// Same (level, success, score) shape as UIProgression.OnLevelCompleted. A higher score
        /// becomes the best score.
        /// </summary>
        public void OnLevelCompleted(int level, bool isSuccess, int score)
        {
            if (score > BestScore.bestScore)
                BestScore.bestScore = score;
            textBestScore.text = BestScore.bestScore.ToString();
        }

        public void OnGameStarted(bool isStarted)
        {
        }
    }
}
