/*
 * Runs the grid puzzle for one level. Start builds the level data, places a width-by-height grid
 * of Cell objects whose world positions match their array indices, and subscribes to EasyTouch. A
 * touch down records the first cell and a touch up records the last. Selecting turns the rectangle
 * between them into a zone owned by the first cell through SetSelectedCells, and CheckWin then
 * updates the counter text and progression and calls Win when the board is solved. _firstCell, the
 * Cells array and the zone lists shared between cells carry the state between these steps, and
 * Start must finish before any touch is handled.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using GestureType = HedgehogTeam.EasyTouch.GestureType;

namespace TalroDor.FillShikaku
{
    public class Board : MonoBehaviour
    {
        private Camera _cam;
        /// <summary>
        /// The cell the current drag started on; it owns the zone being drawn and stays set after
        /// the finger lifts.
        /// </summary>
        private Cell _firstCell;
        public TextMeshProUGUI levelText;
        public TextMeshProUGUI selectionText;
        public GameObject cellPrefab;

        public int width;
        public int height;
        public float spacing;
        private Cell _currentCell;
        private Cell[,] Cells;
        private List<Cell> _selectedCells;
        private int _colorIndex;
        private int _correctZones;
        /// <summary>
        /// Set when a touch begins over the UI, so the matching touch up is swallowed instead of
        /// closing a zone.
        /// </summary>
        protected bool onTouchDown = false;

        /// <summary>
        /// Raised when a drag on the cells starts and when it ends.
        /// </summary>
        public TalroDor.Internal.SOEvent.AAGameEvent onDrawStarted, onDrawEnded;

        private void Start()
        {
            levelText.text = "Level " + GameManager.Instance.LevelManager.CurrentLevel;
            selectionText.text = "0" + "/" + ((width * height) / 2).ToString();
            _cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
            float camWidth = width * cellPrefab.GetComponent<Collider2D>().bounds.size.x + (width * spacing);
            float camHeight = height * cellPrefab.GetComponent<Collider2D>().bounds.size.y + (height * spacing);
            // The camera sits at a quarter of the grid's extent. For example, a 4x4 grid of 1-unit
            // cells with 0.1 spacing gives 4.4 / 4 = 1.1 on each axis.
            _cam.transform.position = new Vector3(camWidth / 4, camHeight / 4, -10);
            _cam.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            // The level must be built before the loop, since each cell reads its number from it.
            GameManager.Instance.LevelManager.Build(width, height);
            var page = GameManager.Instance.GetCurrentPage<GameUI>();
            Cells = new Cell[width, height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    GameObject go = Instantiate(cellPrefab);
                    go.transform.SetParent(page.cellsContainer.transform);
                    // The world position doubles as the grid index, which Selecting reads back
                    // with an int cast.
                    Vector2 newPos = new Vector2(x, y);
                    go.gameObject.transform.position = newPos;
                    go.transform.localScale = new Vector3(0.95f, 0.95f, 1);

                    Cell piece = go.GetComponent<Cell>();
                    piece.number = GameManager.Instance.LevelManager.GetValue(x, y);
                    piece.UpdateNumber();
                    Cells[x, y] = piece;
                }
            }

            SubscribeEasyTouch();
        }

        private void Selecting(Cell cell)
        {
            // With no drag start recorded, nothing is selected.
            if (_firstCell == null)
                return;
            // Cells already locked into another zone are never added.
            _selectedCells = new List<Cell>();
            for (int i = 0; i < width; i++)
            {
                // The rectangle is inclusive and works in any drag direction. For example, from
                // (3,1) to (1,2) it takes columns 1 to 3 and rows 1 to 2, which is six cells.
                if (IsBetween(i, (int) _firstCell.transform.position.x, (int) cell.transform.position.x))
                {
                    for (int j = 0; j < height; j++)
                    {
                        if (IsBetween(j, (int) _firstCell.transform.position.y, (int) cell.transform.position.y))
                        {
                            var cel = Cells[i, j];
                            if (!cel.SelectedAndLocked() || cel.ZoneCells == _firstCell.ZoneCells)
                                _selectedCells.Add(cel);
                        }
                    }
                }
            }
            // The zone is rebuilt on every call, and the win check follows so the counter shows
            // the new zone.
            SetSelectedCells(_selectedCells);
            CheckWin();
        }

        private bool IsBetween(int testValue, int bound1, int bound2)
        {
            // True when testValue lies in the closed range of the two bounds in either order; for
            // example, (2, 3, 1) is true.
            return (testValue >= bound1 && testValue <= bound2) || (testValue >= bound2 && testValue <= bound1);
        }

        public void CheckWin()
        {
            // Each correct zone adds one here, counted at its owning cell; locked cells are
            // counted separately below.
            int counterCorrectZoneSize = 0;
            int counterOccupiedCell = 0;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    Cell cell = Cells[i, j];
                    if (cell.IsCorrect())
                        ++counterCorrectZoneSize;
                }
            }

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    var cell = Cells[i, j];
                    if (cell.SelectedAndLocked())
                        ++counterOccupiedCell;
                }
            }
            // The target uses integer division, so a 5x5 board needs 12.
            selectionText.text = counterCorrectZoneSize + "/" + ((width * height) / 2).ToString();
            // For example, 3 correct zones on a 4x4 board pushes 3/8 = 0.375.
            GameManager.Instance.ForceProgression((float) counterCorrectZoneSize / ((width * height) / 2));
            // Each correct zone past the most the board has held moves the level's progression a step.
            for (; _correctZones < counterCorrectZoneSize; _correctZones++)
                GameManager.Instance.IncrementProgression();

            // A win needs exactly half the cell count in correct zones and every cell locked in a
            // zone, e.g. on 4x4 that is 8 correct zones covering all 16 cells.
            if (counterCorrectZoneSize == (width * height) / 2 && counterOccupiedCell == width * height)
            {
                GameManager.Instance.Win();
            }
        }

        public virtual void OnFingerDown(Gesture gesture)
        {
            onTouchDown = gesture.isOverGui;
            if (onTouchDown)
                return;
            gesture.pickedCamera = _cam;
            var pickedObject = gesture.pickedObject;
            // A touch on empty space leaves the previous first cell in place.
            if (pickedObject == null)
                return;
            Cell cell = pickedObject.GetComponent<Cell>();
            _colorIndex++;
            if (_colorIndex > 3)
                _colorIndex = 0;
            _firstCell = pickedObject.GetComponent<Cell>();
            cell.Select(true, GameManager.Instance.Color("box_selected"));
            Selecting(cell);
            onDrawStarted.Raise();
        }

        public virtual void OnFingerUp(Gesture gesture)
        {
            if (onTouchDown)
            {
                onTouchDown = false;
                return;
            }
            gesture.pickedCamera = _cam;
            var pickedObject = gesture.pickedObject;
            if (pickedObject == null)
                return;
            _currentCell = pickedObject.GetComponent<Cell>();
            Selecting(_currentCell);
            onDrawEnded.Raise();
            // The tutorial's step shows a zone to make: a correct zone made from the number the
            // step sits on brings the next step, also one made before its step came.
            while (Tuto.Instance != null && Tuto.Instance.steps.Any(s => s.activeSelf
                && Cells[(int) s.transform.position.x, (int) s.transform.position.y].IsCorrect()))
                Tuto.Instance.NextStep();

            // Link backgrounds of cells outside a fully locked zone are tinted red.
            foreach (var c in Cells)
            {
                if (!c.SelectedAndLocked())
                    c.WrongLinkBackground(true);
            }
        }

        protected void SubscribeEasyTouch()
        {
            // EasyTouch events are static, so OnDestroy must remove these handlers or a destroyed
            // board would still receive touches.
            EasyTouch.On_TouchDown += OnFingerDown;
            EasyTouch.On_TouchUp += OnFingerUp;
        }

        protected void UnsubscribeEasyTouch()
        {
            EasyTouch.On_TouchDown -= OnFingerDown;
            EasyTouch.On_TouchUp -= OnFingerUp;
        }

        private void OnDestroy()
        {
            UnsubscribeEasyTouch();
        }

        public void SetSelectedCells(List<Cell> cells)
        {
            // Select(false) also empties the zone list, so this releases the dragged zone and every
            // zone whose size does not match its number; correct zones stay. The given cells then
            // become the first cell's zone.
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    var cell = Cells[i, j];
                    // Lists are compared by reference, and cells share one list object only when
                    // they are in the same zone.
                    if (cell.ZoneCells == _firstCell.ZoneCells || !cell.ZoneCells.Any(c => c.IsCorrect()))
                        cell.Select(false);
                }
            }

            foreach (var cell in cells)
            {
                // Selecting every member before SetZoneSize makes SelectedAndLocked true for the
                // new zone.
                cell.Select(true);
            }
            // The first cell owns the zone, and its number is the size to match; for example, a 4
            // dragged over a 2x2 block makes a correct zone.
            _firstCell.SetZoneSize(_firstCell.number, cells);
        }
    }
}
