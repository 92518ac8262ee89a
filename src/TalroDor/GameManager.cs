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
        /// Plays the level reached, from the menu: the game scene loads again, now with the menu
        /// closed.
        /// </summary>
        public void OnLevelStart()
        {
            globalVariables.freshStart = false;
            ReloadLevel();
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
