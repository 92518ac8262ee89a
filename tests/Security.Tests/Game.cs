using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TalroDor;
using TalroDor.FillShikaku;
using TalroDor.Internal;
using TalroDor.Internal.Settings;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>Boots the game as the host does, each test in its own data folder.</summary>
    public abstract class Game : IDisposable
    {
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>The loading page fills its bar, then the game scene is loaded.</summary>
        protected const float LoadingSeconds = 3.2f;

        protected Game()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataFolder);
            Host.Program.Boot();
            Engine.Run(LoadingSeconds);
        }

        public void Dispose()
        {
            Engine.Quit();
            Assert.Empty(Engine.Errors);
            Directory.Delete(DataFolder, true);
        }

        /// <summary>The player closes the game and opens it again.</summary>
        protected static void Restart()
        {
            Engine.Quit();
            Host.Program.Boot();
            Engine.Run(LoadingSeconds);
        }

        /// <summary>The player is at level 3 on the third day of play: the shop, wheel and chest buttons show.</summary>
        protected static void OnDay3AtLevel3()
        {
            PlayerPrefs.SetString("FirstInstallDateTime", DateTime.UtcNow.AddDays(-2).ToString(CultureInfo.InvariantCulture));
            CurrentLevel.instance.currentLevel = 2;
            Restart();
        }

        /// <summary>A temporary event of that type has just started, and the game opens again.</summary>
        protected static void EventRuns(TalroDor.DalmevanTune.TemporaryEventType type)
        {
            PlayerPrefs.SetInt("DalmevanTemporaryEventsSaveEventType", (int) type);
            PlayerPrefs.SetString("DalmevanTemporaryEventsSaveLaunchDate", DateTime.UtcNow.Ticks.ToString());
            Restart();
        }

        /// <summary>A player past the tutorials presses Play on the main menu: the level reached shows.</summary>
        protected static void Play()
        {
            GlobalBool.SetBoolValueForKey(GlobalBool.TUTO, true);
            GlobalBool.SetBoolValueForKey(GlobalBool.FILL_UI_TUTO, true);
            Click("PlayButton");
        }

        protected static void Drag(int x0, int y0, int x1, int y1) => Host.Program.Execute($"drag {x0} {y0} {x1} {y1}");

        protected static string Text(string name) => GameObject.Find(name).GetComponent<TMPro.TMP_Text>().text;

        /// <summary>Clicks as the host's click command does.</summary>
        protected static void Click(string name)
        {
            Assert.True(Engine.Click(name), "nothing to click named " + name);
            Engine.Run(0.1f);
        }

        protected static T Asset<T>(string name) where T : ScriptableObject =>
            UnityEngine.Object.FindObjectsOfType<T>().Single(a => a.name == name);

        protected static Cell CellAt(int x, int y) =>
            UnityEngine.Object.FindObjectsOfType<Cell>().Single(c => c.transform.position == new Vector3(x, y, 0));

        protected static int[,] Grid()
        {
            var board = UnityEngine.Object.FindObjectOfType<Board>();
            var grid = new int[board.width, board.height];
            for (int x = 0; x < board.width; x++)
                for (int y = 0; y < board.height; y++)
                    grid[x, y] = GameManager.Instance.LevelManager.GetValue(x, y);
            return grid;
        }

        /// <summary>The player makes every zone of the board on screen, which wins the level.</summary>
        protected static void SolveBoard()
        {
            foreach (var (x0, y0, x1, y1) in Solve(Grid()))
                Drag(x0, y0, x1, y1);
        }

        /// <summary>The drags that solve a grid: from each number to the far corner of its rectangle.</summary>
        protected static List<(int x0, int y0, int x1, int y1)> Solve(int[,] grid)
        {
            int w = grid.GetLength(0), h = grid.GetLength(1);
            var clues = new List<(int x, int y)>();
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    if (grid[x, y] > 0) clues.Add((x, y));
            var used = new bool[w, h];
            var drags = new List<(int, int, int, int)>();

            bool Place(int k)
            {
                if (k == clues.Count) return true;
                var (cx, cy) = clues[k];
                int area = grid[cx, cy];
                for (int rw = 1; rw <= area; rw++)
                {
                    if (area % rw != 0) continue;
                    int rh = area / rw;
                    foreach (var (dx, dy) in new[] { (1, 1), (1, -1), (-1, 1), (-1, -1) })
                    {
                        int ex = cx + dx * (rw - 1), ey = cy + dy * (rh - 1);
                        if (ex < 0 || ey < 0 || ex >= w || ey >= h) continue;
                        var cells = new List<(int x, int y)>();
                        for (int x = Math.Min(cx, ex); x <= Math.Max(cx, ex); x++)
                            for (int y = Math.Min(cy, ey); y <= Math.Max(cy, ey); y++)
                                cells.Add((x, y));
                        if (cells.Any(c => used[c.x, c.y] || (grid[c.x, c.y] > 0 && c != (cx, cy)))) continue;
                        foreach (var c in cells) used[c.x, c.y] = true;
                        drags.Add((cx, cy, ex, ey));
                        if (Place(k + 1)) return true;
                        drags.RemoveAt(drags.Count - 1);
                        foreach (var c in cells) used[c.x, c.y] = false;
                    }
                }
                return false;
            }

            Assert.True(Place(0), "the level has no solution");
            return drags;
        }
    }
}
