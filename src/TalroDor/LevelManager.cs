using System;
using System.Collections.Generic;
using System.Globalization;
using TalroDor.FillShikaku;
using TalroDor.Internal;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TalroDor
{
    /// <summary>
    /// Keeps the level reached in the CurrentLevel store, which counts from 0 while level numbers
    /// start at 1, and builds each level's grid into the level data: the grid is split
    /// into (width * height) / 2 rectangles, and each rectangle shows its area in one of its corner
    /// cells; the other cells hold 0. A split the hint solver can't finish is drawn again, and the
    /// same level always gives the same grid.
    /// </summary>
    public class LevelManager : LevelDatasSOBase
    {
        /// <summary>
        /// The data assets of the levels, in level order.
        /// </summary>
        public List<LevelDatasSOBase> levelSettingsSO;

        /// <summary>
        /// The level manager that was initialised last, for those that hold no reference to it.
        /// </summary>
        public static LevelManager instance;

        /// <summary>
        /// Called by the A/B handler at launch: this becomes the level manager of instance.
        /// </summary>
        public void Init()
        {
            instance = this;
        }

        /// <summary>
        /// The PlayerPrefs key of the daily level chosen, and the name of the daily scene.
        /// </summary>
        public const string DailyChallengeId = "DailyChallenge";

        /// <summary>
        /// The PlayerPrefs key of the date of the daily level chosen, as its day number: the daily
        /// level is drawn from it, and its day is the one marked done when the level is won.
        /// </summary>
        public const string DailyChallengeDayId = "DailyChallengeDay";

        /// <summary>
        /// A daily level is played: the daily scene is loaded for a chosen date.
        /// </summary>
        public static bool IsDailyChallenge()
        {
            return SceneManager.GetActiveScene().name == DailyChallengeId && PlayerPrefs.HasKey(DailyChallengeDayId);
        }

        /// <summary>
        /// The date of the daily challenge of the day, today: the days after it are locked.
        /// </summary>
        public static DateTime DailyChallengeDate()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The first day of the daily levels' cycle: the day it was first asked for, kept in PlayerPrefs.
        /// </summary>
        public static DateTime GetParaStartDate()
        {
            if (!PlayerPrefs.HasKey(ParaStartDateId))
                PlayerPrefs.SetString(ParaStartDateId, DateTime.Now.ToString("yyyy-MM-dd"));
            return DateTime.ParseExact(PlayerPrefs.GetString(ParaStartDateId), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        const string ParaStartDateId = "DailyChallengeParaStartDate";

        public int CurrentLevel
        {
            get { return Internal.Settings.CurrentLevel.Get() + 1; }
        }

        public void SetLevel(int level)
        {
            Internal.Settings.CurrentLevel.instance.currentLevel = level - 1;
        }

        /// <summary>
        /// The level is done: the next one becomes the level reached. A daily level leaves it as it is.
        /// </summary>
        public void OnLevelComplete()
        {
            if (!IsDailyChallenge())
                SetLevel(CurrentLevel + 1);
        }

        public void Build(int width, int height)
        {
            // A daily level is drawn from its date, so a date always gives the same level.
            var random = new System.Random(IsDailyChallenge() ? PlayerPrefs.GetInt(DailyChallengeDayId) : CurrentLevel);
            // A level is a board the hint solver finishes: a split it can't finish is drawn again.
            do
                Split(width, height, random);
            while (SolverBoard.Solve(ToSolverBoard()) == null);
        }

        /// <summary>
        /// The level's numbers as the solver reads them, by rows.
        /// </summary>
        public SolverBoard ToSolverBoard()
        {
            var board = new SolverBoard { grid = new Square[gridSize.y][] };
            for (int y = 0; y < gridSize.y; y++)
            {
                board.grid[y] = new Square[gridSize.x];
                for (int x = 0; x < gridSize.x; x++)
                    board.grid[y][x] = GetValue(x, y) > 0 ? Square.NewGiven(GetValue(x, y)) : Square.NewBlank();
            }
            return board;
        }

        void Split(int width, int height, System.Random random)
        {
            var zones = new List<RectInt> { new RectInt(0, 0, width, height) };
            // Each cut splits one rectangle in two, larger rectangles first, until the count is met.
            while (zones.Count < width * height / 2)
            {
                zones.Sort((a, b) => (b.width * b.height).CompareTo(a.width * a.height));
                int index = random.Next(Math.Min(2, zones.FindLastIndex(z => z.width * z.height > 1) + 1));
                var zone = zones[index];
                bool vertical = zone.height == 1 || (zone.width > 1 && random.Next(2) == 0);
                int size = vertical ? zone.width : zone.height;
                int cut = 1 + random.Next(size - 1);
                zones[index] = vertical ? new RectInt(zone.x, zone.y, cut, zone.height) : new RectInt(zone.x, zone.y, zone.width, cut);
                zones.Add(vertical
                    ? new RectInt(zone.x + cut, zone.y, zone.width - cut, zone.height)
                    : new RectInt(zone.x, zone.y + cut, zone.width, zone.height - cut));
            }

            gridSize = new Vector2Int(width, height);
            gridData = new int[width * height];
            foreach (var zone in zones)
            {
                // A drag starts on the numbered cell, so the number sits in a corner of its rectangle.
                int x = zone.x + random.Next(2) * (zone.width - 1);
                int y = zone.y + random.Next(2) * (zone.height - 1);
                gridData[y * width + x] = zone.width * zone.height;
            }
        }

        public int GetValue(int x, int y)
        {
            return gridData[y * gridSize.x + x];
        }

        struct RectInt
        {
            public int x, y, width, height;

            public RectInt(int x, int y, int width, int height)
            {
                this.x = x;
                this.y = y;
                this.width = width;
                this.height = height;
            }
        }
    }
}
