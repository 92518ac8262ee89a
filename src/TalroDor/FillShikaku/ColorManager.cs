using System.Collections.Generic;
using TalroDor.Internal.Settings;
using UnityEngine;

namespace TalroDor.FillShikaku
{
    [CreateAssetMenu(fileName = "_____________ColorManager", menuName = "AA/ColorManager")]
    public class ColorManager : IColorManager
    {
        public ColorLevelDictionary colorLevelDictionary;

        /// <summary>
        /// Fetches color from dictionary of the current level. Returns the last used if level out of bounds
        /// </summary>
        public override Color GetColor(int currentLevel, string valueName)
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

            return newColors.GetColor(valueName);
        }
    }
}
