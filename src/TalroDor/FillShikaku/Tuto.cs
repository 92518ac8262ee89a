using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;
using DG.Tweening.Core;
using TalroDor.Internal;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// Shows tutorial step objects one at a time. Instance is set in Awake, so the last one
    /// awakened wins. Each step sits on the board cell it shows, where the tutorial hand points.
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

        /// <summary>
        /// Shows the first step.
        /// </summary>
        private void Start() {
            steps[_currentStep].SetActive(true);
            CanvasHandTuto.ShowAtPosition(steps[_currentStep].transform.position);
        }

        /// <summary>
        /// Hides the current step and shows the next one. After the last step everything is hidden,
        /// the tutorial is kept as done (GlobalBool.TUTO), and further calls do nothing.
        /// </summary>
        public void NextStep() {
            if (_currentStep < steps.Length)
            {
                steps[_currentStep].SetActive(false);
                _currentStep += 1;

                if(_currentStep < steps.Length)
                {
                    steps[_currentStep].SetActive(true);
                    CanvasHandTuto.ShowAtPosition(steps[_currentStep].transform.position);
                }
                else
                {
                    CanvasHandTuto.HIDE();
                    GlobalBool.SetBoolValueForKey(GlobalBool.TUTO, true);
                }
            }
        }
    }
}
