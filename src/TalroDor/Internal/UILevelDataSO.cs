/*
 * Asset that holds one level's data, set in the editor: its name, number, prefab, two textures and
 * a string.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    public class UILevelDataSO : ScriptableObject
    {
        public string Name;
        public int levelNum;
        public LevelInterface levelPrefab;
        public Texture2D texture;
        public Texture2D textureDefault;
        public string byteString;

        public void SaveImage()
        {
        }

        public Texture2D Crop(Texture2D tex, int x, int y,int cropSize)
        {
            return tex;
        }

        public void LoadImage()
        {
        }
    }
}
