using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace TalraTia.Tool.Shop
{
	[ExecuteInEditMode]
	public class DynamicGridLayoutGroupCanvas : MonoBehaviour
	{
		public uint line;
		public uint column;

		public GridLayoutGroup gridLayoutGroup;
		public RectTransform containerRectTransform;

		private void Start()
		{
			this.OnTransformChildrenChanged();
		}

		void OnTransformChildrenChanged()
		{
			this.DOUpdate();
		}

		void OnEnable()
		{
			this.DOUpdate();
		}

		private void DOUpdate()
		{
			if (!(this.transform is RectTransform)) return;

			// Zero lines or columns would divide by zero below, so the cell size is left
			// unchanged.
			if (this.line == 0 || this.column == 0) return;

			// Grid aspect ratio as columns over lines, e.g. 4 columns by 2 lines gives 2.
			float gridRatio = this.column / (this.line * 1f);

			// Height limits the cells when the container is wider than the grid ratio, otherwise
			// width does. E.g. a 1000x300 container with gridRatio = 2 gives 150x150 cells.
			if (gridRatio < this.containerRectTransform.rect.width / this.containerRectTransform.rect.height)
			{
				this.gridLayoutGroup.cellSize = new Vector2(
						this.containerRectTransform.rect.height * gridRatio / this.column,
						this.containerRectTransform.rect.height / this.line);
			}
			else
			{
				this.gridLayoutGroup.cellSize = new Vector2(
						this.containerRectTransform.rect.width / this.column,
						this.containerRectTransform.rect.width / gridRatio / this.line);
			}
		}
	}
}
