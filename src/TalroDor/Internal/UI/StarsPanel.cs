using TalroDor.Internal.Settings.UI;
using TalroDor.Internal.SOEvent;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace TalroDor.Internal.UI
{
    /// <summary>
    /// Row of stars. count is the number of stars lit, from the first on, and the index of the next
    /// one to change.
    /// </summary>
    public class StarsPanel : MonoBehaviour
    {
        [SerializeField] private Canvas _canvas;

        [SerializeField] private AAGameEvent starsFullEvent;
        [SerializeField] private AAGameEvent starsEmptyEvent;

        public List<StarElement> starElements;
        [SerializeField] private CanvasGroup canvasGroup;
        private int count;

        private GlobalVector3 scale => MenuManagerSettings.instance.scaleStars;
        private StarPanelSettings starPanelSettings => MenuManagerSettings.instance.starPanelSettings;

        private void Awake()
        {
            Init();
        }


        public void OnGameManagerStarted()
        {
        }

        private void Init()
        {
            // Null slots are removed back to front, so RemoveAt never shifts an index still to be
            // visited.
            for (int i = starElements.Count - 1; i >= 0; i--)
            {
                if (starElements[i] == null)
                {
                    starElements.RemoveAt(i);
                }
            }
            foreach (var starElement in starElements)
            {
                starElement.Init();

                transform.localPosition = starPanelSettings.panelInitialPos;
            }

            transform.SetAsLastSibling();
            
            // The panel starts invisible, and Show fades it in.
            canvasGroup.alpha = 0;
        }

        public void SHOW_STAR_PANEL_EVENT()
        {
            Show();

            foreach (var starElement in starElements)
            {
                starElement.Show(starPanelSettings.starScaleDuration / 1.5f);
            }
        }

        public void HIDE_STAR_PANEL_EVENT()
        {
            Hide();
            // The panel fades out as Show fades it in, and each star goes back to its empty start.
            canvasGroup.DOComplete();
            canvasGroup.DOFade(0, 0.1f);

            foreach (var starElement in starElements)
            {
                starElement.Init();
            }
        }

        public void DO_FORCE_STAR_VALUE_EVENT(float _forcedValue)
        {
            for (int i = 0; i < starElements.Count; i++)
            {
                // Each star gets its share of the value, so 2.5 gives 1, 1, 0.5 and then 0 for the
                // rest.
                starElements[i].ForceFullYellowValue(Mathf.Clamp01(_forcedValue - i));
            }

            // Only the whole part is kept, so 2.5 gives 2.
            count = Mathf.FloorToInt(_forcedValue);
        }

        public void DO_ADD_STARS_EVENT(float _valueToAdd)
        {
            AddStars(_valueToAdd);
        }

        public void AddStars(float count)
        {
            var countInt = Mathf.FloorToInt(count);
            var countFrct = count - countInt;
            // Whole stars are lit from the next one on, no further than the row, and count moves
            // past them.
            var starsInInt = Mathf.Min(this.count + countInt, starElements.Count);

            for (int i = this.count; i < starsInInt; i++)
            {
                starElements[i].SetValue(1);
            }
            this.count = starsInInt;

            if (countFrct > 0f)
            {
                // For a fractional part between 0 and 1, this loop runs exactly once.
                for (int i = 0; i < countFrct; i++)
                {
                    Add1Half();
                }
            }
        }

        public void Add1HalfStar()
        {
        }

        public void RemoveStars(float count)
        {
            var countInt = Mathf.FloorToInt(count);
            var countFrct = count - countInt;
            // Whole stars are cleared from the last lit one back, no more than are lit, so 2 with
            // three lit clears indexes 1 and 2 and count drops to 1.
            var starsInInt = Mathf.Max(this.count - countInt, 0);

            for (int i = 0; i < this.count - starsInInt; i++)
            {
                starElements[starsInInt + i].SetValue(0);
            }
            this.count = starsInInt;

            if (countFrct > 0f)
            {
                for (int i = 0; i < countFrct; i++)
                {
                    Remove1Half();
                }
            }
        }

        public void Remove1HalfStar()
        {
        }

        public void OnGameHasStarted(bool isStarted)
        {
        }

        public void OnLevelCompleted(int level, bool success, int score)
        {
        }
        public void Show()
        {
            // Finishing any running fade first keeps fades from stacking.
            canvasGroup.DOComplete();
            canvasGroup.DOFade(1, 0.1f);
        }
        public void Hide()
        {
            transform.localPosition = starPanelSettings.panelInitialPos;
        }

        public void Remove1Half()
        {
            if (count <= 0)
            {
                return;
            }

            // Decrementing first makes count point at the last lit star.
            count--;
            // Forcing 1 makes AnimFullYellow take its fade-out branch.
            starElements[count].ForceFullYellowValue(1f);
            starElements[count].AnimFullYellow();

            starsEmptyEvent.Raise();
        }

        public void Add1Half()
        {
            if (count >= starElements.Count)
            {
                return;
            }

            // Forcing 0 makes AnimFullYellow take its fill-to-1 branch.
            starElements[count].ForceFullYellowValue(0f);
            starElements[count].AnimFullYellow();
            // count moves on to the next star before the event is raised.
            count++;

            starsFullEvent.Raise();
        }
    }
}
