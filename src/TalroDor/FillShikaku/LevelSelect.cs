using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// Holds the button prefab, scroll view and container for the level list.
    /// </summary>
    public class LevelSelect : MonoBehaviour
    {
        public GameObject levelButton;
        public ScrollRect scroller;
        public Transform buttonsContainer;
        public int levelsCount;
        // Start is called before the first frame update
        void Start()
        {
        }
    }
}
