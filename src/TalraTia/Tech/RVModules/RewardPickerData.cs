/*
 * Stores reward-picker settings as a Unity asset: one best candidate and a list of candidates,
 * both emptied by Reset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalraTia.Tech.RVModules
{
  [CreateAssetMenu(fileName = "RewardPicker", menuName = "TalraTia/RV module/Data")]
  public class RewardPickerData : ScriptableObject
  {
    public const float LowerBound = 1f;
    public const float UpperBound = 100f;
    public Candidate bestRewardCandidate;
    public List<Candidate> rewardCandidates;

    public void Reset()
    {
      this.bestRewardCandidate = new Candidate();
      // The list is cleared in place, so it must already exist.
      this.rewardCandidates.Clear();
    }
  }
}
