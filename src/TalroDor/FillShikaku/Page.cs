/*
 * A tab page: its rect, which the viewport resizes, and the event that runs when its tab is
 * selected.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TalroDor.FillShikaku {
  public class Page : MonoBehaviour {
    [SerializeField] public RectTransform rectTransform;
    [SerializeField] public UnityEvent onPageSelected;

    public void UpdateSize(Vector2 size) {
      rectTransform.sizeDelta = size;
    }
  }
}
