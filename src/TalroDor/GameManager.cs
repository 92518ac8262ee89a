using TalroDor.FillShikaku;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TalroDor
{
    /// <summary>
    /// Runs the puzzle session: holds the level manager, the page on screen and the level colours, and
    /// moves on to the next level on a win. The static instance is set in Awake.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance;

        public LevelManager LevelManager;
        public ColorManager colorManager;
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
        /// Keeps the next level and reloads the scene, so the board of that level is built.
        /// </summary>
        public void Win()
        {
            LevelManager.SetLevel(LevelManager.CurrentLevel + 1);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
