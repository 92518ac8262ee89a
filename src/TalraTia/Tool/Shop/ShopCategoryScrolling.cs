/*
 * Moves a selection highlight between category header positions, either tweened over 0.3 seconds
 * or placed instantly, dims every label except the current one and hides the arrow at whichever
 * end is reached. Every click handler funnels into OnPageChanged, which stores the current index
 * the arrow handlers step from. Clicks are ignored while a move tween is still active.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TalraTia.Tech;
namespace TalraTia.Tool.Shop
{
    public class ShopCategoryScrolling : SingletonMB<ShopCategoryScrolling>
    {
        public RectTransform CategorySelection;

        /// <summary>
        /// Indexed with the same index as CategoryTexts, so it needs at least as many entries as
        /// there are labels.
        /// </summary>
        public List<RectTransform> CategoryPositions;

        public List<TextMeshProUGUI> CategoryTexts;

        public Button RightButton;

        public Button LeftButton;
        private Tween _moveTween;
        private int _currentIndex = 0;
        public void OnPageChanged(int categoryIndex, bool instant)
        {
            this._currentIndex = categoryIndex;
            Vector2 targetPosition = this.CategoryPositions[categoryIndex].anchoredPosition;
            if (this._moveTween != null)
            {
                // Stops any running move so two tweens never drive anchoredPosition at once.
                this._moveTween.Kill();
            }
            if (!instant)
            {
                this._moveTween = DOTween.To(() => this.CategorySelection.anchoredPosition, delegate (Vector2 x)
                {
                    this.CategorySelection.anchoredPosition = x;
                }, targetPosition, 0.3f);
            }
            else
            {
                this.CategorySelection.anchoredPosition = targetPosition;
            }
            for (int i = 0; i < this.CategoryTexts.Count; i++)
            {
                Color color = this.CategoryTexts[i].color;
                if (this._currentIndex == i)
                {
                    color.a = 1f;
                }
                else
                {
                    color.a = 0.35f;
                }
                this.CategoryTexts[i].color = color;
            }
            // With four labels, index 0 hides the left arrow and index 3 hides the right one.
            this.LeftButton.gameObject.SetActive(this._currentIndex != 0);
            this.RightButton.gameObject.SetActive(this._currentIndex != this.CategoryTexts.Count - 1);
        }

        public void OnLeftArrowClicked()
        {
            if (this._moveTween != null && this._moveTween.IsActive())
            {
                return;
            }
            // Clamps at the first category, so index 0 stays 0.
            this.OnPageChanged((this._currentIndex - 1 >= 0) ? (this._currentIndex - 1) : 0, false);
        }

        public void OnRightArrowClicked()
        {
            if (this._moveTween != null && this._moveTween.IsActive())
            {
                return;
            }
            int count = this.CategoryTexts.Count;
            this.OnPageChanged((this._currentIndex + 1 < count) ? (this._currentIndex + 1) : (count - 1), false);
        }

        public void OnCategoryClicked(int index)
        {
            if (this._moveTween != null && this._moveTween.IsActive())
            {
                return;
            }
            // Label clicks jump without animation, unlike the arrows.
            this.OnPageChanged(index, true);
        }
    }
}
