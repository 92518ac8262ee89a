/*
 * A level-select button: Init stores a level number and shows it, and LoadLevel sets that level
 * and starts it.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace TalroDor.FillShikaku
{
    public class LevelBTN : MonoBehaviour
    {
        public GameObject star;
        public Image bossIcon;
        public TextMeshProUGUI btnText;
        public int level;

        private void Start()
        {
        }

        public void Init(int levelNumber)
        {
            level = levelNumber;
            btnText.text = levelNumber.ToString();
        }

        public void LoadLevel()
        {
            // The click is ignored if the label no longer matches the stored level.
            if (level.ToString() != btnText.text)
                return;
            var gm = GameManager.Instance;
            gm.LevelManager.SetLevel(Int32.Parse(btnText.text));
            gm.OnLevelStart();
        }
    }
}
