namespace TalroDor.DalmevanTune.DailyChallenge
{
    using TalroDor.Internal;
    using UnityEngine;

    public class DailyChallengeManager : MonoBehaviour
    {
        /// <summary>
        /// Has no body, so the event wired here does nothing.
        /// </summary>
        public void OnDrawInSameLevelDone()
        {
        }
    }
}
