/*
 * Runs a one-time loading screen. Start empties the fill bar, fades the bar in and the background
 * to 75% opacity, waits one second and then fills the bar over two seconds. After the fill it
 * raises the fill-done event, attaches two scene-change handlers and fades the whole canvas group
 * out over one second. OnDestroy detaches those handlers, and disabling the object hides and
 * destroys both image components.
 */
using System.Collections;
using System.Collections.Generic;
using TalroDor.Internal.Settings;
using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TalroDor.Internal.UI
{
    public class UILoadingPage : MonoBehaviour
    {
        [SerializeField] private CurrentLevel                    _currentLevel;
        [SerializeField] private AAGameEvent                     onLoadingPageFillAmountImageDone;
        [SerializeField] private AAGameEvent                     onLoadingPageStartAnim;
        [SerializeField] private GlobalBool                      useLogo;
        [SerializeField] private GlobalBool                      useLoadingPage;
        [SerializeField] private MenuManagerSettings             settings;

        public CanvasGroup CanvasGroup;
        public Image background;
        public Image fillImage;
        public GameObject LOGO;

        private Tweener tween;
        private Coroutine coroutine;

        private void Awake()
        {
        }

        private void OnDestroy()
        {
            SceneManager.activeSceneChanged -= SceneManagerOnactiveSceneChanged1;
            SceneManager.activeSceneChanged -= SceneManagerOnactiveSceneChanged2;
        }

        private void OnDisable()
        {
            background.enabled = false;
            fillImage.enabled = false;
            // Destroy on an Image removes only that component and leaves its GameObject, so
            // re-enabling this page leaves no background or fill to show.
            Destroy(background);
            Destroy(fillImage);
        }

        private void SceneManagerOnactiveSceneChanged1(Scene arg0, Scene arg1)
        {
        }

        private void SceneManagerOnactiveSceneChanged2(Scene arg0, Scene arg1)
        {
        }

        /// <summary>
        /// Set up LoadingPage refs & values
        /// </summary>
        private void Setup()
        {
            // Starting at zero makes the two-second fill in Start always run from empty to full.
            fillImage.fillAmount = 0;
        }

        /// <summary>
        /// As a coroutine, each step waits for the one before it. The fill-done event is raised
        /// only once the fill tween has completed, so listeners always see a full bar.
        /// </summary>
        private IEnumerator Start()
        {
            Setup();
            fillImage.DOFade(1f, 0.25f);
            background.DOFade(0.75f, 0.25f);
            if (TalroDorSettings.instance.debug.logs)
            {
                Debug.Log("filalmout");
            }
            yield return new WaitForSeconds(1f);
            tween = fillImage.DOFillAmount(1, 2);
            yield return tween.WaitForCompletion();

            onLoadingPageFillAmountImageDone.Raise();
            SceneManager.activeSceneChanged += SceneManagerOnactiveSceneChanged1;
            SceneManager.activeSceneChanged += SceneManagerOnactiveSceneChanged2;
            // Fades the whole page out over one second once the fill has finished.
            CanvasGroup.DOFade(0, 1);
            if (TalroDorSettings.instance.debug.logs)
            {
                Debug.Log("canvas group");
            }
        }
    }
}
