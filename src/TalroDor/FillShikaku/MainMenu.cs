using TalroDor.Common;
using UnityEngine;

namespace TalroDor.FillShikaku
{
public class MainMenu : MonoBehaviour
{
  /// <summary>
  /// Set in Awake, so the last instance to wake wins. Static use before that hits null.
  /// </summary>
  public static MainMenu instance;

  [SerializeField] private MultiTabCanvas multiTabCanvas;
  [SerializeField] public DailyChallengeMenu dailyChallengeMenu;
  [SerializeField] private GameObject leaderboardRankUpNotification;
  [SerializeField] public LeaderboardScrollerController leaderboardScrollerController;


  public bool Active
  {
    get { return gameObject.activeSelf; }
  }

  private void Awake()
  {
    instance = this;
  }

  public void Show()
  {
    gameObject.SetActive(true);

    if (leaderboardScrollerController.gameObject.activeSelf)
    {
      leaderboardScrollerController.OnLeaderboardShown();
    }
  }

  public void UpdateNotifications()
  {
  }

  public void Hide()
  {
    gameObject.SetActive(false);
  }

  /// <summary>
  /// Index 1 is the daily tab by order in pages. With no tween, onMenuOpened gets no handler.
  /// </summary>
  public static void OpenDailyChallenges()
  {
    instance.multiTabCanvas.SelectIndex(1, false);
  }
}
}
