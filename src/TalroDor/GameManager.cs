using System.Linq;
using HedgehogTeam.EasyTouch;
using TalroDor.FillShikaku;
using TalroDor.Internal;
using UnityEngine;

namespace TalroDor
{
    /// <summary>
    /// The puzzle's session controller: holds the level manager and the page on screen, reads the
    /// level colours and ends the level on a win. The static instance is set in Awake.
    /// </summary>
    public class GameManager : IGameManager
    {
        public static GameManager Instance;

        public LevelManager LevelManager;
        public Page currentPage;

        private void Awake()
        {
            Instance = this;
        }

        public T GetCurrentPage<T>() where T : Page
        {
            return currentPage as T;
        }

        /// <summary>
        /// The named colour of the current level's palette.
        /// </summary>
        public Color Color(string valueName)
        {
            return colorManager.GetColor(LevelManager.CurrentLevel, valueName);
        }

        /// <summary>
        /// Plays the level reached, from the menu (the daily scene's too): the levels' game scene,
        /// build scene 1, loads again, now with the menu closed, and no longer for a daily date.
        /// </summary>
        public void OnLevelStart()
        {
            globalVariables.freshStart = false;
            PlayerPrefs.DeleteKey(LevelManager.DailyChallengeDayId);
            onMainSceneWillBeReload.Raise();
            _async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        }

        /// <summary>
        /// A hint: the board is solved, and one rectangle of the solution that the board doesn't
        /// hold yet, and whose cells no other zone holds, is made as a drag from its number to its
        /// far corner makes it. When other zones hold a cell of every one left, the first one's
        /// zones in the way are released. A board the solver can't finish gives nothing.
        /// </summary>
        public void CalculateHints()
        {
            var board = FindObjectOfType<Board>();
            var cells = FindObjectsOfType<Cell>().ToDictionary(c => new Vector2Int((int) c.transform.position.x, (int) c.transform.position.y));
            var solver = LevelManager.ToSolverBoard();
            if (SolverBoard.Solve(solver) == null)
                return;

            for (int pass = 0; pass < 2; pass++)
            for (int y = 0; y < board.height; y++)
                for (int x = 0; x < board.width; x++)
                {
                    var square = solver.grid[y][x];
                    if (!square.IsGiven())
                        continue;
                    var rect = square.Final;
                    var given = cells[rect.Given];
                    if (given.ZoneCells.Count() == rect.Width() * rect.Height() && given.ZoneCells.All(c => In(c, rect)))
                        continue;
                    var inTheWay = cells.Values.Where(c => In(c, rect) && c.SelectedAndLocked() && c.ZoneCells != given.ZoneCells).SelectMany(c => c.ZoneCells).ToList();
                    if (pass == 0 && inTheWay.Any())
                        continue;
                    foreach (var c in inTheWay)
                        c.Select(false);
                    var corner = new Vector2Int(rect.Given.x == rect.A.x ? rect.B.x : rect.A.x, rect.Given.y == rect.A.y ? rect.B.y : rect.A.y);
                    board.OnFingerDown(new Gesture { pickedObject = given.gameObject });
                    board.OnFingerUp(new Gesture { pickedObject = cells[corner].gameObject });
                    return;
                }
        }

        static bool In(Cell cell, SolverRect rect)
        {
            var p = cell.transform.position;
            return p.x >= rect.A.x && p.x <= rect.B.x && p.y >= rect.A.y && p.y <= rect.B.y;
        }

        /// <summary>
        /// The board is solved: the level is won.
        /// </summary>
        public void Win()
        {
            OnGameWinLose(true);
        }
    }
}
