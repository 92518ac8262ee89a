using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using TalroDor.Internal;
using Sirenix.OdinInspector;
using System.IO;
using System.Linq;

namespace TalroDor.Internal
{
    public class FlagsSO : SerializedScriptableObject
    {
        public TextAsset textFile;
        public List<Sprite> spriteList = new List<Sprite>();
        public List<string> stringList = new List<string>();
        public List<string> countries = new List<string>();
        public void ParseFlagList()
        {
            spriteList.Clear();
            stringList.Clear();
            countries=System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures)
                          .Select(x => (new System.Globalization.RegionInfo(x.LCID).TwoLetterISORegionName)).ToList();
#if UNITY_EDITOR
            var assets = AssetDatabase.FindAssets("t:Sprite", new[] {"Assets/Resources/Flags"});

            for (int i = 0; i < countries.Count; i++)
            {
                // A country with no sprite of its name gets no flag (null), keeping the lists in step.
                int indexOfSprite = -1;
                for (int j = 0; j < assets.Length; j++)
                {
                    if (Path.GetFileNameWithoutExtension(AssetDatabase.GUIDToAssetPath(assets[j])).ToLower() == countries[i].ToLower())
                    {
                        indexOfSprite = j;
                        break;
                    }
                }
                var sprite = indexOfSprite < 0 ? null : (Sprite)AssetDatabase.LoadAssetAtPath(AssetDatabase.GUIDToAssetPath(assets[indexOfSprite]), typeof(Sprite));
                spriteList.Add(sprite);
            }
#endif
        }

        public string GetFlagFromCountry(string country)
        {
            for (int i = 0; i < countries.Count; i++)
            {
                if (countries[i].ToLower() == country.Split('-')[0].ToLower())
                    return spriteList[i] == null ? null : spriteList[i].name;
            }
            return null;
        }
    }
}
