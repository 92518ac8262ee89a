using TalroDor.Common;
using Dalmevan.Meta;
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

  /// <summary>
  /// The game opens on the menu; once a level is played, the game scene loads with the menu closed.
  /// </summary>
  private void Awake()
  {
    instance = this;
    if (GlobalVariables.instance.freshStart)
      Show();
    else
      Hide();
  }

  public void Show()
  {
    gameObject.SetActive(true);
    UpdateNotifications();

    if (leaderboardScrollerController.gameObject.activeSelf)
    {
      leaderboardScrollerController.OnLeaderboardShown();
    }
  }

  /// <summary>
  /// The rank-up notification shows while the player's rank is better than at the last visit (the
  /// tab places a player never shown last, -1).
  /// </summary>
  public void UpdateNotifications()
  {
    int rank = LeaderboardDataManager.GetPlayerRank(), oldRank = LeaderboardDataManager.GetOldPlayerRank();
    leaderboardRankUpNotification.SetActive(rank != -1 && (oldRank == -1 || rank < oldRank));
  }

  public void Hide()
  {
    gameObject.SetActive(false);
  }

  /// <summary>
  /// Index 1 is the daily tab by order in pages. Selected with no tween, the daily menu's handler is
  /// put on onMenuOpened here, as the tween's end does.
  /// </summary>
  public static void OpenDailyChallenges()
  {
    instance.multiTabCanvas.SelectIndex(1, false);
    DailyChallengeMenu.onMenuOpened -= instance.dailyChallengeMenu.OnDailyLevelCompleted;
    DailyChallengeMenu.onMenuOpened += instance.dailyChallengeMenu.OnDailyLevelCompleted;
  }
}
}
