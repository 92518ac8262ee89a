namespace TalroDor.DalmevanTune.DailyChallenge
{
    using TalroDor.FillShikaku;
    using TalroDor.Internal;
    using UnityEngine;

    public class DailyChallengeManager : MonoBehaviour
    {
        /// <summary>
        /// The daily level is won: when the daily scene loads again (the success panel's next
        /// button), it opens with the menu.
        /// </summary>
        public void OnDrawInSameLevelDone()
        {
            GlobalVariables.instance.freshStart = true;
        }

        /// <summary>
        /// The daily scene opened with the menu, so its level was won: the menu shows the calendar
        /// and says that it opened again, which marks the day done.
        /// </summary>
        private void Start()
        {
            if (!MainMenu.instance.Active)
                return;
            MainMenu.OpenDailyChallenges();
            DailyChallengeMenu.onMenuOpened?.Invoke();
        }
    }
}
