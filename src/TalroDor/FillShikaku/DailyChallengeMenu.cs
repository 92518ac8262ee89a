using System;
using System.Collections.Generic;
using System.IO;
using DateTimeExtension;
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TalroDor.FillShikaku
{
public partial class DailyChallengeMenu : MonoBehaviour
{
  private bool EnableOverlay15Levels
  {
    get { return false; }
  }

  /// <summary>
  /// Only acts when daily challenges are disabled, opening an external page instead.
  /// </summary>
  public void OnClickedTab()
  {
    if (!enableDailyChallenges.value)
    {
      Application.OpenURL("https://redirect.example/daily/redirect.link");
    }
  }

  /// <summary>
  /// Overwritten on every daily completion, so this holds the latest completion day, not the first
  /// launch.
  /// </summary>
  public static void SaveFirstLaunchDate()
  {
    PlayerPrefs.SetInt(FirstLaunchDatePrefId, Convert.ToInt32(DateTime.Now.GetDate().ToDayNumber()));
  }

  private void Start()
  {

    // DestroyImmediate removes leftover buttons now, not at the end of the frame, so later child
    // queries in this frame do not find them.
    var levelsButtons = new List<DailyChallengeLevelButton>(monthLevelsLayout.GetComponentsInChildren<DailyChallengeLevelButton>());
    levelsButtons.ForEach((g) => { DestroyImmediate(g.gameObject); });

    _levelItems = new List<DailyChallengeLevelButton>();
    _spaceItems = new List<GameObject>();
    // Six filler cells precede the level grid and are not kept in _spaceItems.
    int dayOfWeekItemCount = 6;
    for (var i = 0; i < dayOfWeekItemCount; i++)
    {
      var go = Instantiate(dayOfWeekItemPrefab, Vector3.zero, Quaternion.identity);
      go.transform.SetParent(monthLevelsLayout.transform, false);
    }

    var lvl = 0;
    // The 5x7 grid holds a button for each of the 31 days a month can have, days 0 to 30, then
    // filler.
    for (int row = 0; row < 5; row++)
    {
      for (int i = 0; i < 7; i++)
      {
        GameObject go;
        if (lvl <= 30)
        {
          go = Instantiate(levelItemPrefab.gameObject, Vector3.zero, Quaternion.identity);
          DailyChallengeLevelButton levelItemButton = go.GetComponent<DailyChallengeLevelButton>();
          _levelItems.Add(levelItemButton);
          levelItemButton.lockedObject.SetActive(true);
          levelItemButton.completedObject.SetActive(false);
          levelItemButton.incompletedObject.SetActive(false);
          levelItemButton.textDayOfMonth.text = "" + (lvl + 1);
          // Copy lvl into a per-iteration local so each listener keeps its own day. Capturing lvl
          // itself would make every button pass the final value, 31.
          int day = lvl;
          levelItemButton.onClickAction.AddListener(() => { OnLevelButtonClicked(day); });

          lvl++;
        }
        else
        {
          go = Instantiate(dayOfWeekItemPrefab);
        }

        go.transform.SetParent(monthLevelsLayout.transform, false);
        // _spaceItems holds every grid cell, levels and fillers alike.
        _spaceItems.Add(go);
      }
    }
    GC.Collect();
    notificationAvailableLevels.UpdateNotificationNumberAvailable();
  }


  /// <summary>
  /// The same LevelManager.DailyChallengeId value is both the PlayerPrefs key and the scene name.
  /// The day's date in the month shown is kept too, and the daily scene opens with the menu closed.
  /// LoadScene finishes on the next frame, so the lines after it still run here.
  /// </summary>
  private void OnLevelButtonClicked(int day)
  {
    PlayerPrefs.SetInt(LevelManager.DailyChallengeId, day);
    PlayerPrefs.SetInt(LevelManager.DailyChallengeDayId, Convert.ToInt32(new DateTime(_selectedYear, _selectedMonth, day + 1).ToDayNumber()));
    GlobalVariables.instance.freshStart = false;
    SceneManager.LoadScene(LevelManager.DailyChallengeId);
    AAAnalytics.TrackCustomEvent("LevelPlay", new Dictionary<string, object> { { "world", "All" }, { "levelType", "DailyChallengesLevels" }, { "level", day }, { "difficulty", "NA" } });
    AAAnalytics.TrackCustomEvent("SessionStart", new Dictionary<string, object> { { "screen", "DailyChallengeCanvas" } });
    onMenuOpened -= OnDailyLevelCompleted;
  }

  /// <summary>
  /// ABTestDaily values other than 0 and 1 do nothing.
  /// </summary>
  public void OnPlayButtonClicked()
  {
    switch (ABTestHandlerSO.instance.ABTestDaily.value)
    {
      case 0:
      {

        DailyChallengeLevelButton levelItemClicked = null;

        // Picks the first button in layout order that is unlocked and not completed.
        foreach (var controller in monthLevelsLayout.GetComponentsInChildren<UIAnimationController>())
        {
          if (controller.GetComponentInChildren<DailyChallengeLevelButton>().lockedObject.activeSelf == false &&
              controller.GetComponentInChildren<DailyChallengeLevelButton>().completedObject.activeSelf ==
              false)
          {

            levelItemClicked = controller.GetComponentInChildren<DailyChallengeLevelButton>();
            break;
          }
        }

        if (levelItemClicked != null)
        {
          levelItemClicked.OnButtonClicked();
        }
        else
        {
          ShowMonth(
              _selectedYear + _selectedMonth / 12,
              _selectedMonth % 12 + 1);
          Debug.Log("Button play no available levels");
        }

        break;
      }
      case 1:
      {
        // When the file is missing, nothing happens. Entries are keyed by local date as
        // yyyy-MM-dd.
        var fileName = "DailyLvlData.json";
        var pathFull = Path.Combine(Application.persistentDataPath, fileName);
        if (System.IO.File.Exists(pathFull))
        {
          try
          {
            var info = System.IO.File.ReadAllText(pathFull);
            var data = JsonUtility.FromJson<DailyLvlDataDTO>(info);


            data.DateStarted.TryGetValue(DateTime.Now.ToString("yyyy-MM-dd"),
                out var valueDate);

            if (valueDate.Played == false)
            {
              // One of the two day differences is never positive, and C# % keeps the sign, so Max
              // picks the non-negative remainder. Example: 40 days after the start with 30 levels
              // gives 10 and -10, so level 10. If totalDailyLevelsAB is 0, % throws
              // DivideByZeroException and the catch below logs it.
              var daysForwardParaStart = LevelManager.GetParaStartDate() -
                                         DateTime.Now.GetDate();
              var daysForwardFromPara = DateTime.Now.GetDate() - LevelManager.GetParaStartDate();

              int calculateLevelAda =
                  daysForwardParaStart.Days % totalDailyLevelsAB.value;

              int calculateLevelFromPara =
                  daysForwardFromPara.Days % totalDailyLevelsAB.value;

              OnLevelButtonClicked(
                  Mathf.Max(calculateLevelAda, calculateLevelFromPara));
            }
            else
            {
              var date = DateTime.Now;

              // Stops on the last consecutive played day from today. The button is then matched by
              // day of month only, so the month is not compared.
              while (data.DateStarted.TryGetValue(date.AddDays(1).ToString("yyyy-MM-dd"),
                         out valueDate) && valueDate.Played)
              {
                date = date.AddDays(1);
              }


              DailyChallengeLevelButton levelItemClicked = null;

              foreach (var controller in monthLevelsLayout.GetComponentsInChildren<UIAnimationController>())
              {
                if (controller.GetComponentInChildren<DailyChallengeLevelButton>().date.Day ==
                    date.AddDays(1).Day)
                {

                  levelItemClicked = controller.GetComponentInChildren<DailyChallengeLevelButton>();
                  break;
                }
              }

              if (levelItemClicked != null) levelItemClicked.OnButtonClicked();
              else
              {
                ShowMonth(
                    _selectedYear + _selectedMonth / 12,
                    _selectedMonth % 12 + 1);
                OnLevelButtonClicked(date.AddDays(1).Day - 1);
              }
            }

            break;
          }
          catch (Exception e) // Catching the possible exceptions that might occur when reading the file
          {
            Debug.LogError("Error reading file: " + e.Message);
          }
        }

        break;
      }
    }
  }

  internal static string GetPlayerPrefIdDailyLevelCompleted(DateTime date)
  {
    return DateTimeExtension.DateTimeExtension.DateTimeToUnixTimestamp(date)
        .ToString();
  }

  /// <summary>
  /// The day played (kept by OnLevelButtonClicked) is shown in its month and marked done, unless it
  /// is done already.
  /// </summary>
  public void OnDailyLevelCompleted()
  {
    DateTime dayPlayed = DateTime.MinValue.AddDays(PlayerPrefs.GetInt(LevelManager.DailyChallengeDayId));
    ShowMonth(dayPlayed.Year, dayPlayed.Month);

    DailyChallengeLevelButton levelItemClicked = null;

    foreach (var controller in monthLevelsLayout.GetComponentsInChildren<UIAnimationController>())
    {
      if (controller.GetComponentInChildren<DailyChallengeLevelButton>().date == dayPlayed &&
          controller.GetComponentInChildren<DailyChallengeLevelButton>().completedObject.activeSelf ==
          false)
      {

        levelItemClicked = controller.GetComponentInChildren<DailyChallengeLevelButton>();
        break;
      }
    }

    if (levelItemClicked != null)
    {
      switch (ABTestHandlerSO.instance.ABTestDaily.value)
      {
        case 0:
        {
          levelItemClicked.OnDailyLevelCompleted();
          // Each completion also resets the stored launch date and lowers the badge count by one.
          SaveFirstLaunchDate();
          notificationAvailableLevels.UpdateNotificationNumberAvailable(-1);
          break;
        }
        case 1:
        {
          var fileName = "DailyLvlData.json";
          var pathFull = Path.Combine(Application.persistentDataPath, fileName);
          if (System.IO.File.Exists(pathFull))
          {
            try
            {
              var info = System.IO.File.ReadAllText(pathFull);
              var data = JsonUtility.FromJson<DailyLvlDataDTO>(info);

              data.DateStarted.TryGetValue(DateTime.Now.ToString("yyyy-MM-dd"),
                  out var valueDateNow);

              if (valueDateNow.Played == false)
              {
                levelItemClicked.OnDailyLevelCompleted();
                SaveFirstLaunchDate();
                notificationAvailableLevels.UpdateNotificationNumberAvailable(-1);
              }

              var date = DateTime.Now;

              // Stops on the first date from today whose entry is missing or unplayed.
              while (data.DateStarted.TryGetValue(date.ToString("yyyy-MM-dd"), out var valueDate) &&
                     valueDate.Played)
              {
                date = date.AddDays(1);
              }

              data.DateStarted.TryGetValue(date.ToString("yyyy-MM-dd"), out var value);

              if (valueDateNow.Played && value.Played == false)
              {
                levelItemClicked.OnDailyLevelCompleted();
                SaveFirstLaunchDate();
                notificationAvailableLevels.UpdateNotificationNumberAvailable(-1);
              }


              ShowMonth(
                  _selectedYear + _selectedMonth / 12,
                  _selectedMonth % 12 + 1);
            }
            catch (Exception e) // Catching the possible exceptions that might occur when reading the file
            {
              Debug.LogError("Error reading file: " + e.Message);
            }
          }

          break;
        }
      }
    }
    else
    {
      ShowMonth(
          _selectedYear + _selectedMonth / 12,
          _selectedMonth % 12 + 1);
      Debug.Log("Button play no available levels");
    }
  }

  public void OnClickedPreviousMonth()
  {
    ShowMonth(_selectedYear - (13 - _selectedMonth) / 12, (_selectedMonth + 10) % 12 + 1);
  }

  public void OnClickedNextMonth()
  {
    ShowMonth(_selectedYear + _selectedMonth / 12, _selectedMonth % 12 + 1);
  }

  /// <summary>
  /// If any one of the three fields matches, the view goes to the stored challenge date or to today
  /// and that day's button is highlighted.
  /// </summary>
  public void SetupDate()
  {
    if (!enableDailyChallenges.value)
    {
      Application.OpenURL("https://redirect.example/daily/redirect.link");
    }
    else if (_selectedYear == 2017 || _selectedMonth == 1 || _selectedDay == 1)
    {
      if (LevelManager.DailyChallengeDate() != null && ABTestHandlerSO.instance.ABTestDaily.value == 0)
      {
        DateTime limitDate = LevelManager.DailyChallengeDate().GetDate();

        _selectedYear = limitDate.Year;
        _selectedMonth = limitDate.Month;
        _selectedDay = limitDate.Day;
        ShowMonth(_selectedYear, _selectedMonth);

        // Assumes buttons sit in day order from day 1, so a date on day d needs at least d
        // buttons.
        var levelItemButton = monthLevelsLayout.GetComponentsInChildren<DailyChallengeLevelButton>()[
            LevelManager.DailyChallengeDate().GetDate().Day - 1];
        levelItemButton.GetComponentInParent<UIAnimationController>().PlayScaleAnim();
      }
      else
      {
        DateTime today = DateTime.Now;
        _selectedYear = today.Year;
        _selectedMonth = today.Month;
        _selectedDay = today.Day;
        ShowMonth(_selectedYear, _selectedMonth);
        // The offset is the days since the para start date, modulo the level count, or 1 when the
        // count is 0 so % is never taken by zero. Example: day 15, 40 days since start, 30 levels
        // gives 15 - 10 = index 5. A cycle started before this month gives day 1, index 0, and
        // one starting today on the month's last day gives that day.
        var levelItemButton = monthLevelsLayout.GetComponentsInChildren<DailyChallengeLevelButton>()[
            Mathf.Clamp(DateTime.Now.Day - (totalDailyLevelsAB.value == 0 ? 1 :
                ((DateTime.Now.GetDate() - LevelManager.GetParaStartDate()).Days %
                 totalDailyLevelsAB.value)), 0, DateTime.DaysInMonth(today.Year, today.Month) - 1)];
        levelItemButton.GetComponentInParent<UIAnimationController>().PlayScaleAnim();
      }

      monthText.text = new DateTime(
              _selectedYear,
              _selectedMonth, 1)
          .ToString("MMMM yyyy");
    }
    else
    {
      monthText.text = new DateTime(
              _selectedYear,
              _selectedMonth, 1)
          .ToString("MMMM yyyy");
      ShowMonth(_selectedYear, _selectedMonth);
    }
  }

  public void OnTodayButtonClicked()
  {
    DateTime today = DateTime.Now;
    _selectedYear = today.Year;
    _selectedMonth = today.Month;
    _selectedDay = today.Day;
    ShowMonth(_selectedYear, _selectedMonth);
  }

  /// <summary>
  /// Shows the month and makes it the selected one: its title, a button for each of its days (the
  /// days after today locked, the others done or not as kept in PlayerPrefs), the play button
  /// clickable while a day is left to play, and the today button when another month is shown.
  /// </summary>
  private void ShowMonth(int year, int month)
  {
    _selectedYear = year;
    _selectedMonth = month;
    monthText.text = new DateTime(year, month, 1).ToString("MMMM yyyy");
    DateTime today = LevelManager.DailyChallengeDate().GetDate();
    int daysInMonth = DateTime.DaysInMonth(year, month);
    bool dayToPlay = false;
    for (int i = 0; i < _levelItems.Count; i++)
    {
      var levelItemButton = _levelItems[i];
      levelItemButton.gameObject.SetActive(i < daysInMonth);
      if (i >= daysInMonth) continue;
      levelItemButton.date = new DateTime(year, month, i + 1);
      bool locked = levelItemButton.date > today;
      bool completed = PlayerPrefs.GetInt(GetPlayerPrefIdDailyLevelCompleted(levelItemButton.date)) == 1;
      levelItemButton.lockedObject.SetActive(locked);
      levelItemButton.completedObject.SetActive(!locked && completed);
      levelItemButton.incompletedObject.SetActive(!locked && !completed);
      dayToPlay |= !locked && !completed;
    }

    playButton.interactable = dayToPlay;
    todayButton.SetActive(year != today.Year || month != today.Month);
    overlay15Levels.SetActive(EnableOverlay15Levels);
  }

  [SerializeField] private DailyChallengeLevelButton levelItemPrefab;
  [SerializeField] private GameObject dayOfWeekItemPrefab;
  [SerializeField] private TextMeshProUGUI monthText;
  [SerializeField] private GridLayoutGroup monthLevelsLayout;
  [SerializeField] private Button playButton;
  [SerializeField] private TextMeshProUGUI playButtonText;
  [SerializeField] private GameObject prevMonthButton;
  [SerializeField] private GameObject todayButton;
  [SerializeField] private NotificationNumberIcon notificationAvailableLevels;

  /// <summary>
  /// The A/B settings of the daily challenges: whether they are on (off, the tab opens an external
  /// page) and variant 1's number of daily levels; the variant itself (0: the play button plays the
  /// first day left; 1: by DailyLvlData.json) is ABTestHandlerSO's ABTestDaily.
  /// </summary>
  [SerializeField] private GlobalBool enableDailyChallenges;
  [SerializeField] private GlobalInt totalDailyLevelsAB;

  /// <summary>
  /// Run when the main menu opens again; a menu that loads the daily scene takes its handler off.
  /// </summary>
  public static Action onMenuOpened;

  public GameObject overlay15Levels;

  [NonSerialized] public int distanceToInstallDate;
  private int _selectedYear = 2017;
  private int _selectedMonth = 1;
  private int _selectedDay = 1;

  private List<DailyChallengeLevelButton> _levelItems;
  private List<GameObject> _spaceItems;
  private const string FirstLaunchDatePrefId = "FirstLaunchDate";
}
}
