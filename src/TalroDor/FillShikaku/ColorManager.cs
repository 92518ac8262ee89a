using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    [CreateAssetMenu(fileName = "_____________ColorManager", menuName = "AA/ColorManager")]
    public class ColorManager : ScriptableObject
    {
        public ColorLevelDictionary colorLevelDictionary;

        /// <summary>
        /// Fetches color from dictionary of the current level. Returns the last used if level out of bounds
        /// </summary>
        public Color GetColor(int currentLevel, string valueName)
        {
            var levelData = new KeyValuePair<int, LevelColors>();

            // Keeps the last entry whose key is at or below the level, so entries must enumerate
            // in ascending key order. E.g. keys 1, 10, 20 with level 15 pick 10; level 25 picks
            // 20.
            foreach (var pair in colorLevelDictionary)
            {
                if (currentLevel >= pair.Key)
                    levelData = pair;
            }

            var newColors = levelData.Value;

            switch (valueName)
            {
                case "box_selected":
                    return newColors.boxSelected;
                case "link_box":
                    return newColors.linkBox;
                case "number_box":
                    return newColors.numberBox;
                case "white":
                    return newColors.white;
                case "red":
                    return newColors.red;
                case "boxblock":
                    return newColors.boxBlock;
                // Unknown names give red instead of throwing.
                default:
                    return Color.red;
            }
        }
    }
}
