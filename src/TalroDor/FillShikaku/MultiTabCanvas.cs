/*
 * Lays pages side by side in one container, each as wide as the container, and shows one page by
 * moving the container left by its index times that width. Selecting a page, by call or by drag,
 * runs that page's onPageSelected; the tweened path also re-enables dragging and, for the daily
 * tab, re-subscribes the daily menu's handler.
 */
using System;
using System.Diagnostics;
using System.Linq;
using TalroDor.Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using Debug = UnityEngine.Debug;

namespace TalroDor.FillShikaku
{
public class MultiTabCanvas : MonoBehaviour
{
  [NonSerialized] private int _currentIndex;
  [SerializeField] private RectTransform pagesContainer;
  [SerializeField] private RestrictedSnappedScrollRect scrollRect;

  [SerializeField] private int defaultPage;

  [SerializeField] public Page[] pages;
  private DG.Tweening.Tween _scrollTween;
  private float _pagesWidth;

  /// <summary>
  /// Last valid page index; also 0 when pages is empty.
  /// </summary>
  private int MaxIndex()
  {
    return Mathf.Max(0, pages.Length - 1);
  }

  protected void Start()
  {
    scrollRect.normalizedPosition = new Vector2(0, 0);

    UpdatePagesSize();
    // defaultPage counts from 1, and 0 picks the second-to-last page: with 3 pages, 0 gives index
    // 1 and 3 gives index 2.
    SelectIndex((defaultPage == 0 ? MaxIndex() : defaultPage) - 1, false);


    scrollRect.allowEndlessScroll = defaultPage == 0;
    scrollRect.maxIndex = defaultPage == 0
        ? MaxIndex() + 1
        : MaxIndex() + 1;


    scrollRect.onValueChanged.AddListener(normalizedPosition =>
    {
      Debug.Log("MultiTabCanvasNormalized " + normalizedPosition);

      UnityEngine.Debug.Log("Horizontal normalized position: " + (
          MaxIndex() != 0
              ? Mathf.RoundToInt(normalizedPosition.x * MaxIndex()) + 1
              : MaxIndex()));
      // Maps the scroll position to a 1-based page. Example: with 3 pages, x = 0.5 gives round(1)
      // + 1 = 2, which selects pages[1]; a single page is page 1.
      var newIndex = MaxIndex() != 0
          ? Mathf.RoundToInt(normalizedPosition.x * MaxIndex()) + 1
          : 1;
      var action = pages[newIndex - 1].onPageSelected;
      if (action != null)
      {
        action.Invoke();
      }
    });
  }

  public void UpdatePagesSize()
  {

    var pagesRt = pagesContainer.transform as RectTransform;
    _pagesWidth = pagesRt.rect.width;

    foreach (var page in pages)
    {
      page.rectTransform.sizeDelta = new Vector2(_pagesWidth, 0);
    }

    // The container snaps to the current page only when it is within 1000 units of that page's
    // position; farther off, it is left where it is.
    if (Math.Abs(-_currentIndex * _pagesWidth - pagesContainer.anchoredPosition.x) < 1000)
    {
      pagesContainer.anchoredPosition = new Vector2(-_currentIndex * _pagesWidth, 0);
      scrollRect.SetAnchoredPositionEnded();
    }
  }

  /// <summary>
  /// Re-measures on each enable so the page width and the container position follow the container's
  /// current width.
  /// </summary>
  private void OnEnable()
  {
    UpdatePagesSize();
  }

  public void SelectIndex(int index, bool tween = true)
  {

    Debug.Log("SelectIndex_" + index);

    // Out-of-range indices are clamped, so -1 selects the first page.
    index = Mathf.Clamp(index, 0, MaxIndex());
    _currentIndex = index;


    var newPos = new Vector2(-index * _pagesWidth, 0);


    if (tween)
    {
      if (_scrollTween != null)
      {
        // A running tween is killed so that two tweens never drive the container at once.
        _scrollTween.Kill();
      }

      _scrollTween = DOTween.To(() => pagesContainer.anchoredPosition, v => pagesContainer.anchoredPosition = v,
          newPos, 0.3f);


      _scrollTween.onComplete += () =>
      {
        scrollRect.SetAnchoredPositionEnded();
        pages[_currentIndex].onPageSelected.Invoke();
        scrollRect.EnableDrag();
      };

      if (pages[_currentIndex].name == "DailyChallengesTab")
      {
        // Taken off first, so reaching this tab again leaves one subscription.
        _scrollTween.onComplete += () =>
        {
          DailyChallengeMenu.onMenuOpened -= MainMenu.instance.dailyChallengeMenu.OnDailyLevelCompleted;
          DailyChallengeMenu.onMenuOpened += MainMenu.instance.dailyChallengeMenu.OnDailyLevelCompleted;
        };
      }
    }
    else
    {
      pagesContainer.anchoredPosition = newPos;
      scrollRect.SetAnchoredPositionEnded();
      pages[_currentIndex].onPageSelected.Invoke();
    }
  }

  public int IndexOf(Page page)
  {
    int i = 0;
    foreach (var p in pages)
    {
      if (p == page)
      {
        return i;
      }

      i++;
    }

    // A page that is not found returns 0, the same as the first page.
    Debug.Log($"{page.name} isn't listed in MultiTabCanvas for {gameObject.name} pages : {string.Join(", ", pages.Select(p => p.rectTransform))}");
    return 0;
  }
}
}
