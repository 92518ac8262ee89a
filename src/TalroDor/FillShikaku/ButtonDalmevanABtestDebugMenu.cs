using TalroDor.Internal;
using TalroDor.Internal.ABTests;
using TMPro;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// The A/B debug button: it shows the player's cohort, and a click puts the player in the next
    /// cohort this game knows (kept, as the A/B handler keeps it) and loads the A/B values again.
    /// </summary>
    public class ButtonDalmevanABtestDebugMenu : AAMonoBehaviour
    {
        public TextMeshProUGUI text;

        static readonly string[] cohorts = { AAABTests.DEFAULT_COHORT, "inverse_tuto_order" };

        private void OnEnable()
        {
            text.text = "A/B cohort: " + ABTestHandlerInterface.GetPlayerTestGroup();
        }

        private void OnDisable()
        {
        }

        public void OnClicked()
        {
            var next = cohorts[(System.Array.IndexOf(cohorts, ABTestHandlerInterface.GetPlayerTestGroup()) + 1) % cohorts.Length];
            PlayerPrefs.SetString(ABTestHandlerInterface.PlayerPrefAbTestGroup, next);
            ABTestHandlerSO.instance.DOUpdateCohort();
            OnEnable();
        }
    }
}
