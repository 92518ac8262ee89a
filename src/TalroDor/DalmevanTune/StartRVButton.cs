/*
 * Controls a rewarded-video offer shown before play. The root stays visible until the game manager
 * starts, and the video dock inside it appears only when every condition in Refresh holds.
 * OnEnable and each state change call Refresh. A watched video sets and saves the taken flag,
 * raises the taken event, then refreshes so the dock hides.
 */
using UnityEngine;
using TalroDor.Internal;
using Sirenix.OdinInspector;
using TalroDor.Ads;

namespace TalroDor.DalmevanTune
{
    public class StartRVButton : MonoBehaviour
    {

        [SerializeField]
        private GlobalBool GameHasStarted = null;

        [SerializeField]
        private GlobalBool StartRVTaken = null;

        [SerializeField]
        private GlobalInt FS_INTERSTITIAL_SHOWN_COUNT = null;

        [SerializeField]
        private GameObject Root = null;

        [SerializeField]
        private GameObject RVDock = null;

        [SerializeField]
        private Internal.SOEvent.AAGameEvent OnStartRVTaken = null;

        [SerializeField]
        private Internal.Settings.CurrentLevel CurrentLevel = null;

        public int MinlevelToShow = 0;

        private void Awake()
        {
            StartRVTaken.value = false;
        }

        private void OnEnable()
        {
            Refresh();
        }

        public void OnRvClicked()
        {
            AASauce.ShowRewardedVideo(OnRvShown, "Onboarding");
        }

        private void OnRvShown(bool success)
        {
            // A skipped or failed video grants nothing and leaves the dock as it is.
            if (success == false)
                return;

            StartRVTaken.value = true;
            StartRVTaken.SaveValue();
            OnStartRVTaken.Raise();
            Refresh();
        }

        public void OnGameManagerStarted()
        {
            GameHasStarted.value = true;
            Refresh();
        }

        public void Refresh()
        {
            // Without the started flag assigned, neither the root nor the dock is touched.
            if (GameHasStarted == null)
                return;

            if (GameHasStarted.value == true)
            {
                Root.SetActive(false);
            }
            else
            {
                Root.SetActive(true);

                // Before the ad layer is initialised the root shows, but the dock keeps whatever
                // state it had.
                if (AASauce.isInit == false)
                    return;


                // Needs all of these: the level is at least MinlevelToShow, the offer is not taken
                // yet, a video is ready, and enough interstitials have already been shown. For
                // example, with a configured value of 2 and a count of 1, the dock is hidden.
                if (CurrentLevel.currentLevel >= MinlevelToShow && StartRVTaken != null && StartRVTaken.value == false && AASauce.IsRewardedVideoAvailable() && FS_INTERSTITIAL_SHOWN_COUNT != null && FS_INTERSTITIAL_SHOWN_COUNT.value >= AAConfig.Instance.config.Get<int>(TalroDor.Ads.AdsConfigKeys.INTERSTITIALS_DISTINCT_BEFORE_START_RV))
                    RVDock.SetActive(true);
                else
                    Hide();

            }
        }

        public void OnABTesstInitialized()
        {

        }

        public void Hide()
        {
            RVDock.SetActive(false);
        }
    }

}
