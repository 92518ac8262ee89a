using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// One grid square. The cells of a zone share its member list; only the owning cell holds the
    /// zone size, and each member gets a link background.
    /// </summary>
    public class Cell : MonoBehaviour
    {
        private bool _selected;

        private int _zoneSize;
        private List<Cell> _zoneCells = new List<Cell>();

        private GameObject _linkBackground;

        public IEnumerable<Cell> ZoneCells => _zoneCells;

        public Sprite selectSprite;
        public Sprite selectSpriteBlack;
        public SpriteRenderer cellRenderer;
        public TextMeshPro text;
        public bool inactive;
        public int number;

        private void Start()
        {
            gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            gameObject.transform.DOScale(new Vector3(0.95f, 0.95f, 1), 0.8f);
        }

        public void UpdateCell()
        {
            if (_linkBackground != null)
            {
                // The background hides for a cell with no zone and for a one-cell zone whose number is 1.
                _linkBackground.SetActive(_zoneCells.Count > 0 && (_zoneCells.Count != 1 || number != 1));
            }

            // Black sprite while the background is visible in the hierarchy.
            if (cellRenderer != null)
                cellRenderer.sprite =
                    _linkBackground != null && _linkBackground.activeInHierarchy ? selectSpriteBlack : selectSprite;
        }

        public void Select(bool select, Color color = default)
        {
            _selected = select;
            if (cellRenderer != null)
            {
                var boardColor = GameManager.Instance.Color("boxblock");
                // A colour left at its default means none was given and falls back to the board
                // colour.
                cellRenderer.color = select
                    ? color.Equals(default(Color))
                        ? boardColor
                        : color
                    : boardColor;
                cellRenderer.sprite = select ? selectSpriteBlack : selectSprite;
            }

            if (!select)
            {
                // Deselecting drops zone membership for every cell of the zone, so SelectedAndLocked
                // becomes false for them, and this cell no longer owns a zone size.
                _zoneCells.Clear();
                _zoneSize = 0;

                UpdateCell();
            }
        }

        public void UnselectOthers()
        {
            foreach (var cell in _zoneCells)
                cell.Select(false);
        }

        public void UpdateNumber()
        {
            // The grid index comes from world position, so the cell must sit on integer
            // coordinates.
            number = GameManager.Instance.LevelManager.GetValue((int) gameObject.transform.position.x,
                                                                (int) gameObject.transform.position.y
                                                               );
            if (text != null)
            {
                text.text = number.ToString();
            }

            // Zero marks a blocked cell: board colour, white text, inactive.
            if (number == 0)
            {
                cellRenderer.color = GameManager.Instance.Color("boxblock");
                text.color = GameManager.Instance.Color("white");
                inactive = true;
            }
        }

        public void SetZoneSize(int size, List<Cell> otherCells = null)
        {
            _zoneSize = size;
            if (otherCells != null)
            {
                // set one background for cell that have two cells
                _zoneCells = otherCells;

                // Each member shares the list and builds its background from the owner's position.
                foreach (var c in _zoneCells)
                {
                    c._zoneCells = otherCells;
                    c.AddLinkBackground(gameObject.transform.position);
                }
            }
            else
            {
                // set background for you self
                AddLinkBackground(gameObject.transform.position);
            }
        }

        public bool IsCorrect()
        {
            // Only a zone's owner can be correct: a member has no zone size of its own.
            return _zoneCells.Count > 0 && _zoneCells.Count == _zoneSize;
        }

        public void WrongLinkBackground(bool released = false)
        {
            // Cells numbered 1 keep their colour.
            if (number == 1)
            {
                return;
            }

            foreach (var cell in _zoneCells)
            {
                if (cell._linkBackground != null)
                    cell._linkBackground.GetComponent<Renderer>().material.color = released
                        ? GameManager.Instance.Color("red")
                        : GameManager.Instance.Color("link_box");
            }
        }

        public void AddLinkBackground(Vector3 posB)
        {
            if (number == 1)
            {
                if (_linkBackground != null)
                    _linkBackground.SetActive(false);
            }
            else
            {
                if (_linkBackground != null)
                    Destroy(_linkBackground);
                GameObject backgorund = GameObject.CreatePrimitive(PrimitiveType.Quad);

                // Collider off so touch picking does not hit the quad.
                backgorund.GetComponent<Collider>().enabled = false;
                {
                    var getPosB = posB;
                    backgorund.transform.SetParent(transform);

                    backgorund.transform.localPosition = Vector3.zero;
                    getPosB -= transform.position;

                    backgorund.transform
                              .DOScale(gameObject.transform
                                                 .position == new Vector3(posB.x - getPosB.x, posB.y - getPosB.y, posB.z)
                                           ? new Vector3(1.06f, 1.06f, 1f)
                                           : new Vector3(0.95f, 0.95f, 1), 0.2f);
                    backgorund.transform.localRotation = Quaternion.identity;

                    // The quad sits halfway to posB in the cell's own space, e.g. a cell at (1,0)
                    // with posB (3,0) gets the local position (1,0).
                    Vector2 lastPosition = new Vector2(getPosB.x * 0.5f, getPosB.y * 0.5f);
                    backgorund.transform.localPosition = lastPosition;

                    backgorund.GetComponent<Renderer>().material.color = GameManager.Instance.Color("link_box");
                    backgorund.GetComponent<MeshRenderer>().sortingOrder = 0;
                    _linkBackground = backgorund;
                }
            }
        }

        public bool SelectedAndLocked()
        {
            // An empty member list is not locked; otherwise every member must be selected.
            return _zoneCells.Count > 0 && _zoneCells.All(c => c._selected);
        }
    }
}
