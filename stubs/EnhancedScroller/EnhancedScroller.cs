// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller), a list view fed by a delegate: it
// asks the delegate for the number of cells, their sizes and their views, and lays the views out
// top to bottom under itself, moved up by the scroll position. It keeps a view for every cell (no
// recycling while the data stands), so every cell has its view; ReloadData hands the old views
// back to GetCellView for the same prefab. Its viewport is its own rect height.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    /// <summary>The base of a cell's view; the scroller sets its indices and refreshes it.</summary>
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public int cellIndex;
        public int dataIndex;
        public bool active;

        /// <summary>Called by RefreshActiveCellViews: the view redraws from its data.</summary>
        public virtual void RefreshCellView() { }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public IEnhancedScrollerDelegate Delegate { get; set; }

        readonly List<EnhancedScrollerCellView> _views = new List<EnhancedScrollerCellView>();
        readonly List<float> _offsets = new List<float>();
        readonly Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView> _prefabOf = new Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> _recycled = new List<EnhancedScrollerCellView>();
        float _scrollPosition, _lastFramePosition, _contentSize;

        float ViewportSize => ((RectTransform) transform).rect.height;

        /// <summary>How far the list can scroll: its content height less the viewport's.</summary>
        public float ScrollSize => Mathf.Max(0, _contentSize - ViewportSize);

        /// <summary>The distance scrolled from the top, kept within 0..ScrollSize; the views move with it.</summary>
        public float ScrollPosition
        {
            get => _scrollPosition;
            set
            {
                _scrollPosition = Mathf.Clamp(value, 0, ScrollSize);
                Layout();
            }
        }

        /// <summary>The scroll position moved since the last frame.</summary>
        public bool IsScrolling => _scrollPosition != _lastFramePosition;

        /// <summary>The first cell shown at the top of the viewport.</summary>
        public int StartDataIndex => IndexAt(_scrollPosition);

        void LateUpdate() => _lastFramePosition = _scrollPosition;

        int IndexAt(float position)
        {
            int index = 0;
            while (index + 1 < _offsets.Count && _offsets[index + 1] <= position)
                index++;
            return index;
        }

        /// <summary>Asks the delegate for the cells again and makes their views; the list goes back to the top.</summary>
        public void ReloadData()
        {
            foreach (var view in _views)
            {
                view.active = false;
                view.gameObject.SetActive(false);
                _recycled.Add(view);
            }
            _views.Clear();
            _offsets.Clear();
            _contentSize = 0;
            int count = Delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                _offsets.Add(_contentSize);
                _contentSize += Delegate.GetCellViewSize(this, i);
            }
            for (int i = 0; i < count; i++)
            {
                var view = Delegate.GetCellView(this, i, i);
                view.dataIndex = view.cellIndex = i;
                view.active = true;
                view.transform.SetParent(transform, false);
                view.transform.SetAsLastSibling();
                view.gameObject.SetActive(true);
                _views.Add(view);
            }
            _scrollPosition = 0;
            Layout();
        }

        /// <summary>A view made from the prefab: one handed back by the last ReloadData if there is one, else a new copy.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            var view = _recycled.Find(v => _prefabOf[v] == cellPrefab);
            if (view != null)
            {
                _recycled.Remove(view);
                return view;
            }
            view = Instantiate(cellPrefab, transform);
            _prefabOf[view] = cellPrefab;
            return view;
        }

        public void RefreshActiveCellViews()
        {
            foreach (var view in _views)
                view.RefreshCellView();
        }

        /// <summary>The view of the cell, or null when there is no such cell.</summary>
        public EnhancedScrollerCellView GetCellViewAtDataIndex(int dataIndex) =>
            _views.Find(v => v.dataIndex == dataIndex);

        /// <summary>Scrolls at once so that the cell is at the top of the viewport (as far as the list can scroll).</summary>
        public void JumpToDataIndex(int dataIndex)
        {
            ScrollPosition = _offsets[Mathf.Clamp(dataIndex, 0, _offsets.Count - 1)];
        }

        void Layout()
        {
            for (int i = 0; i < _views.Count; i++)
                ((RectTransform) _views[i].transform).anchoredPosition = new Vector2(0, _scrollPosition - _offsets[i]);
        }
    }
}
