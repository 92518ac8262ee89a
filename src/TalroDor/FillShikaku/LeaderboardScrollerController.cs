using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using Dalmevan.Meta;

namespace TalroDor.FillShikaku
{
public class LeaderboardScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
  [SerializeField] private EnhancedScroller scroller;

  [SerializeField] private LeaderboardPlayerSlot playerCellViewPrefab;

  [SerializeField] private LeaderboardData leaderboardData;
  [SerializeField] private LeaderboardRankData leaderboardRankData;
  [SerializeField] private LeaderboardAnimationData leaderboardAnimationData;


  [SerializeField] private int totalRanksCount;

  [SerializeField] private GameObject inputNamePopup;
  [SerializeField] private TMP_InputField nameInputField;

  private LeaderboardRankLogic _rankLogic;
  private LeaderboardPlayerInfo _playerInfo;
  private List<LeaderboardSlotInfo> _data = new List<LeaderboardSlotInfo>();

  private void Start()
  {
    // _data is filled only when this runs; until then the list is empty.
    Invoke(nameof(UpdateRank), 1);
  }

  public int GetNumberOfCells(EnhancedScroller scrollerP)
  {
    return _data.Count;
  }

  public float GetCellViewSize(EnhancedScroller scrollerP, int dataIndex)
  {
    return playerCellViewPrefab.GetComponent<RectTransform>().sizeDelta.y;
  }


  public EnhancedScrollerCellView GetCellView(EnhancedScroller scrollerP, int dataIndex, int cellIndex)
  {
    // Before each view is handed out, the player's row gets a clone of the local player, and the
    // others the simulated player at their rank.
    _data[dataIndex].playerInfo = _data[dataIndex].isPlayer ? _playerInfo.DataClone() : leaderboardData.GetAllPlayers()[_data[dataIndex].rank - 1].playerInfo;
    var cellView = (LeaderboardPlayerSlot)scrollerP.GetCellView(playerCellViewPrefab);
    cellView.Initialize(_data[dataIndex]);
    return cellView;
  }

  private void OnPlayerNameChanged(string newName)
  {
    // The player info is replaced by a renamed clone, which the player's row gets; the views hold
    // the rows of _data, so the refresh shows the new name.
    var playerInfo = _playerInfo.DataClone();
    playerInfo.playerName = newName;
    _playerInfo = playerInfo;

    _data[_data.FindIndex(data => data.isPlayer)].playerInfo = _playerInfo.DataClone();

    scroller.RefreshActiveCellViews();
  }

  private LeaderboardSlotInfo CreateSlotInfo(int rank, bool isPlayer)
  {
    var slotInfo = new LeaderboardSlotInfo(
        leaderboardData.GetAllPlayers()[rank].playerInfo,
        leaderboardRankData.GetAllRanks()[rank]);
    slotInfo.isPlayer = isPlayer;
    return slotInfo;
  }

  /// <summary>
  /// With the popup hidden, only the last two rows are re-shown.
  /// </summary>
  public void OnLeaderboardShown()
  {
    if (!inputNamePopup.activeSelf)
    {
      scroller.RefreshActiveCellViews();
      scroller.GetCellViewAtDataIndex(_data.Count - 2).gameObject.SetActive(true);
      scroller.GetCellViewAtDataIndex(_data.Count - 1).gameObject.SetActive(true);
      return;
    }

    LinkedList<LeaderboardPlayerSlot> activeSlotViews = new LinkedList<LeaderboardPlayerSlot>();
    for (int i = 0; i < _data.Count; i++)
    {
      LeaderboardPlayerSlot slot = scroller.GetCellViewAtDataIndex(i).GetComponent<LeaderboardPlayerSlot>();
      activeSlotViews.AddLast(slot);
    }

    var offset = 10;
    // Example: StartDataIndex 0 refreshes data indices 10 to the last, rotating each refreshed view
    // to the back.
    var baseDataIndex = scroller.StartDataIndex + offset;
    for (int i = 0; i < _data.Count; i++)
    {
      int dataIndex = baseDataIndex + i;
      if (dataIndex < _data.Count)
      {
        _data[dataIndex].playerInfo = _data[dataIndex].isPlayer ? _playerInfo.DataClone() : leaderboardData.GetAllPlayers()[_data[dataIndex].rank - 1].playerInfo;
        activeSlotViews.First.Value.Refresh();
        activeSlotViews.AddLast(activeSlotViews.First.Value);
        activeSlotViews.RemoveFirst();
      }
    }

    activeSlotViews.ToList().ForEach((cellView) => { cellView.gameObject.SetActive(true); });
  }

  /// <summary>
  /// A smaller rank number is better. Moving up hides the popup and plays ScrollAnimation.
  /// Otherwise the list scrolls from the old rank.
  /// </summary>
  private void UpdatePlayerRank(int oldRank, int newRank)
  {
    var offset = 19;

    if (oldRank > newRank)
    {
      Invoke(nameof(OnConfirmPlayerNameClicked), 1.5f);
      inputNamePopup.SetActive(false);
      StartCoroutine(ScrollAnimation(oldRank, newRank));
      return;
    }

    var playerIndex = ScrollToPlayerRank(oldRank, 0);
    var playerAnimationCellView =
        scroller.GetCellViewAtDataIndex(playerIndex)
            .GetComponent<LeaderboardPlayerSlot>();

    OnConfirmPlayerNameClicked();

    var DOScrollTween = DOTween.To(
        () => 0,
        i =>
        {
          // i is the row at the top of the viewport, which shows offset rows: it runs from the first
          // row to the one that puts the player's row at the bottom of the viewport.
          scroller.ScrollPosition = (i / (float)(_data.Count - offset)) * scroller.ScrollSize;
        }
        , playerIndex + 1 - offset, leaderboardAnimationData.scrollAnimationTime);

    DOScrollTween.onUpdate += () =>
    {
      if (Mathf.RoundToInt(DOScrollTween.ElapsedPercentage() * 100) == 50)
      {
        ScrollToPlayerRank(oldRank, 1 - offset);
        scroller.RefreshActiveCellViews();
      }
    };

    DOScrollTween.onStepComplete += () =>
    {
      playerAnimationCellView.RefreshWithAnimation(
          leaderboardAnimationData);
      for (int i = 0; i < _data.Count - 2; i++)
      {
        scroller.GetCellViewAtDataIndex(i).transform
            .DOLocalMove(scroller.GetCellViewAtDataIndex(i).transform.localPosition, 0, true);
      }
    };
  }

  private IEnumerator ScrollAnimation(int oldRank, int newRank)
  {
    yield return new WaitUntil(() => !scroller.IsScrolling);

    var offset = 19;
    // Places the list at the old rank before the rows animate back to their own places.
    var newNormalizedPosition = 1 -
                                (ScrollToPlayerRank(oldRank, 0) /
                                 (float)(_data.Count - offset));
    var playerAnimationCellView =
        scroller.GetCellViewAtDataIndex(ScrollToPlayerRank(oldRank, 0))
            .GetComponent<LeaderboardPlayerSlot>();

    scroller.ScrollPosition = (1 - newNormalizedPosition) * scroller.ScrollSize;

    Invoke(nameof(OnConfirmPlayerNameClicked), 1f);

    var offsetY = 44.42f;
    if (newRank == 3)
    {
      offsetY = 88.84f;
    }

    // Every row starts offsetY units lower for each rank gained and tweens back to its place.
    // Example: rank 10 to 7 gives 3 x 44.42 = 133.26. Reaching rank 3 uses 88.84 per rank.
    var DOAnchoredPosition = DOTween.To(
        () => playerAnimationCellView.transform.GetComponent<RectTransform>().anchoredPosition
              + new Vector2(0, -1 * offsetY * (oldRank - newRank)),
        i => playerAnimationCellView.transform.GetComponent<RectTransform>().anchoredPosition = i,
        playerAnimationCellView.transform.GetComponent<RectTransform>().anchoredPosition, leaderboardAnimationData.scrollAnimationTime);

    // The list stays at the player's row while the rows move up into place.
    var DOScrollTween = DOTween.To(
        () => newNormalizedPosition,
        i =>
        {
          scroller.ScrollPosition = (1 - i) * scroller.ScrollSize;
        }
        , newNormalizedPosition, leaderboardAnimationData.scrollAnimationTime);
    for (int i = 0; i < _data.Count - 2; i++)
    {
      // The getter and setter run later, so each needs its own copy of i. The end value is read
      // right away, so i is used directly there.
      int index = i;
      DOTween.To(
          () => scroller.GetCellViewAtDataIndex(index).transform.GetComponent<RectTransform>().anchoredPosition
                + new Vector2(0, -1 * offsetY * (oldRank - newRank)),
          x => scroller.GetCellViewAtDataIndex(index).transform.GetComponent<RectTransform>().anchoredPosition = x,
          scroller.GetCellViewAtDataIndex(i).transform.GetComponent<RectTransform>().anchoredPosition, leaderboardAnimationData.scrollAnimationTime);
      DOTween.To(
          () => scroller.GetCellViewAtDataIndex(index).transform.GetComponent<RectTransform>().localPosition,
          x => scroller.GetCellViewAtDataIndex(index).transform.GetComponent<RectTransform>().localPosition = x,
          scroller.GetCellViewAtDataIndex(i).transform.GetComponent<RectTransform>().localPosition,
          leaderboardAnimationData.scrollAnimationTime / 2);
    }

    DOScrollTween.onStepComplete += () =>
    {
      // Only runs if the row-position tween has already finished (a finished tween is killed, so
      // it no longer plays). The player's row shows the new rank.
      if (!DOAnchoredPosition.IsPlaying()) // Refresh cell views
      {
        ScrollToPlayerRank(newRank, 0);
        playerAnimationCellView.RefreshWithAnimation(
            leaderboardAnimationData);
        for (int i = 0; i < _data.Count - 2; i++)
        {
          scroller.GetCellViewAtDataIndex(i).transform
              .DOLocalMove(scroller.GetCellViewAtDataIndex(i).transform.localPosition, 0, true);
        }
      }
    };
  }

  private int ScrollToPlayerRank(int playerRank, int offset)
  {
    // FindIndex returns -1 when no slot is the player's, and indexing _data with that throws.
    int playerIndex = _data.FindIndex(data => data.isPlayer);
    var scrollPosition = playerIndex + offset;

    _data[playerIndex].rank = leaderboardRankData.GetAllRanks()[playerRank - 1];
    _data[playerIndex].playerInfo = _playerInfo.DataClone();
    scroller.RefreshActiveCellViews();
    // Views are refreshed both before and after the jump so they show the new rank at both
    // positions.
    scroller.JumpToDataIndex(scrollPosition);
    scroller.RefreshActiveCellViews();
    scroller.GetCellViewAtDataIndex(_data.Count / 2).transform
        .DOLocalMove(scroller.GetCellViewAtDataIndex(_data.Count / 2).transform.localPosition, 0, true);
    scroller.GetCellViewAtDataIndex(_data.Count / 2 + 1).transform
        .DOLocalMove(scroller.GetCellViewAtDataIndex(_data.Count / 2 + 1).transform.localPosition, 0, true);
    return scrollPosition;
  }

  public void UpdateRank()
  {
    var leaderboardSize = 44;

    _playerInfo = new LeaderboardPlayerInfo()
    {
      playerFlag = leaderboardData.PlayerInfo.playerFlag,
      playerName = LeaderboardDataManager.GetPlayerName()
    };
    // The name is confirmed from the field below, so the field starts with the name kept.
    nameInputField.text = _playerInfo.playerName;

    _rankLogic = new LeaderboardRankLogic(new LeaderboardConfig()
    {
      leaderboardSize = leaderboardSize,
      numberOfPlayers = totalRanksCount
    }, _playerInfo);

    // -1 means unranked (or, for the old rank, never shown) and places the player last. The new
    // rank is stored as the old one at once, so the next run animates from here.
    var oldRank = LeaderboardDataManager.GetOldPlayerRank() == -1 ? totalRanksCount :
        LeaderboardDataManager.GetOldPlayerRank();
    var newRank = LeaderboardDataManager.GetPlayerRank() == -1 ? totalRanksCount :
        LeaderboardDataManager.GetPlayerRank();

    LeaderboardDataManager.SetOldPlayerRank(newRank);

    if (!leaderboardData.simulateScore && !leaderboardRankData.simulateRank)
    {
      _data = _rankLogic.GetNearPlayerSlots().ToList();
    }
    else
    {
      _data = new List<LeaderboardSlotInfo>();
      for (int i = 0; i < totalRanksCount; i++)
      {
        _data.Add(CreateSlotInfo(i, i == totalRanksCount - 1));
      }
    }

    scroller.Delegate = this;
    scroller.ReloadData();

    UpdatePlayerRank(oldRank, newRank);
  }

  /// <summary>
  /// Stores the raw rank, which may be -1: UpdateRank maps -1 to last place.
  /// </summary>
  private void OnApplicationQuit()
  {
    LeaderboardDataManager.SetOldPlayerRank(LeaderboardDataManager.GetPlayerRank());
  }

  public void OnConfirmPlayerNameClicked()
  {
    LeaderboardDataManager.SetPlayerName(nameInputField.text);
    OnPlayerNameChanged(nameInputField.text);
  }
}
}
