/*
 * Fills buttonsContainer with one copy of the levelButton prefab per level; the prefab must carry
 * a LevelBTN component for Init.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.FillShikaku
{
    public class LevelSelect : MonoBehaviour
    {
        public GameObject levelButton;
        public ScrollRect scroller;
        public Transform buttonsContainer;
        public int levelsCount;
        /// <summary>
        /// One button a level, numbered from 1.
        /// </summary>
        void Start()
        {
            for (int level = 1; level <= levelsCount; level++)
                Instantiate(levelButton, buttonsContainer).GetComponent<LevelBTN>().Init(level);
        }
    }
}
