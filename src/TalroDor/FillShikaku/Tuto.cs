using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;
using DG.Tweening.Core;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// Shows tutorial step objects one at a time. Instance is set in Awake, so the last one
    /// awakened wins.
    /// </summary>
    public class Tuto : MonoBehaviour
    {
        public static Tuto Instance;
        public GameObject[] steps;
        private int _currentStep;

        void Awake()
        {
            Instance = this;
        }

        private void Start() {
        }

        /// <summary>
        /// Hides the current step and shows the next one. After the last step everything is hidden,
        /// and further calls do nothing.
        /// </summary>
        public void NextStep() {
            if (_currentStep < steps.Length)
            {
                steps[_currentStep].SetActive(false);
                _currentStep += 1;

                if(_currentStep < steps.Length)
                {
                    steps[_currentStep].SetActive(true);
                }
            }
        }
    }
}
