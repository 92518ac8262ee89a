using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;
using TalroDor.Internal.Sound;
using TalraTia.Tech;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace TalroDor.FillShikaku
{
    public class StarsUI : AAMonoBehaviour
    {
        public int nbActiveStars = 1;

        public CanvasGroup canvasGroup;

        private List<StarUI> starList;

        public int steps;

        public void Init(int nbSteps)
        {
            steps = nbSteps;
            starList = new List<StarUI>();
            // create the stars according to the number of steps.

            int i = 0;

            float width = rectTransform.sizeDelta.x;

            float startX = -width / 2f;
            float stopX = width / 2f;

            for (int s = 0; s < nbSteps; s++)
            {
                var star = Instantiate(Resources.Load<StarUI>("Star"), transform);
                star.Init();


                i = s + 1;
                float x = rectTransform.sizeDelta.x / 2f - (nbSteps - i) * 100;

                star.rectTransform.DOAnchorPosX(x, 0);

                star.UpdateStar(i <= nbActiveStars, false, true);

                starList.Add(star);
            }


            for (int s = 0; s < 3; s++)
            {
                var star = Instantiate(Resources.Load<StarUI>("Star"), transform);

                star.Init();

                i = s + 1;

                star.rectTransform.DOAnchorPosX(Arithmetic.Remap((0 + s * 100f), 0, 250, startX, stopX), 0);

                star.star.transform.localScale = Vector3.one * 0.6f;

                star.HideText();

                star.UpdateStar(i <= nbActiveStars, false, true);

                starList.Add(star);
            }



            i = nbSteps + 1;
            StarUI finalStar = Instantiate(Resources.Load<StarUI>("Star"), transform);
            finalStar.Init();

            float xf = rectTransform.sizeDelta.x / 2f - (nbSteps - i) * 100;

            finalStar.rectTransform.DOAnchorPosX(xf, 0);

            starList.Add(finalStar);


            foreach (var star in starList)
            {
                star.star.transform.localScale = Vector3.zero;
            }
        }

        public void RemoveStep()
        {
            int i = starList.FindIndex(x => x.active == false);

            if (i < 0)
                return;

            starList[i].UpdateStar(true, true, false);

            nbActiveStars = i + 1;

            SoundManager.PlayFX("PopStar");
        }

        public void OnLevelCompleted(int level, bool success, int score)
        {
            if (success)
                nbActiveStars = starList.Count;

            UpdateStars();
        }

        public void UpdateStars(bool animate = true)
        {
            // Each star gets enabled or disabled.
            for (int i = 0; i < starList.Count; i++)
            {
                // Activate
                starList[i].UpdateStar(nbActiveStars >= i + 1, animate);
            }

            if (nbActiveStars == starList.Count && steps > 0)
                SoundManager.PlayFX("TripleStarSucces");
            else if (nbActiveStars != 0)
                SoundManager.PlayFX("StarSucces");
            else
                SoundManager.PlayFX("Fail");
        }

        public void ShowStarsUI(float fadeDuration = 0.25f)
        {
            canvasGroup.DOFade(1, fadeDuration).Play();
        }

        public void HideStarsUI(float fadeDuration = 0.25f)
        {
            canvasGroup.DOFade(0, fadeDuration).Play();
        }
    }
}
