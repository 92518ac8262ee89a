using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace TalroDor.Internal.Settings
{
    [CreateAssetMenu(fileName = "_____________ColorManager", menuName = "AA/ColorManager")]
    public partial class IColorManager : SOSingleton<IColorManager>
    {
        [SerializeField] private GlobalPlayerPrefsInt changeColorFrequency;
        [HideInInspector]
        [SerializeField] private List<string> keys;
        public class MyStructKEY
        {
            public string key;
            public List<string> FilteredEnum
            {
                get
                {
                    var keyData = instance.dicoKeyMat[key];
                    return keyData.Where(x => x.material != null)
                    .Select(x => x.name) 
                    .ToList();
                }
            }
        }

        public List<LevelColors> levelColors;
        [Serializable]
        public class AAMaterial
        {
            [SerializeField] public Material material;
            public string name => material.name;
        }
        
        public Dictionary<string, List<AAMaterial>> dicoKeyMat;

        public int forceColor;

#pragma warning disable CS0108
        public override void INIT()
#pragma warning restore CS0108
        {
#if LEVEL_COLORS
            if (forceColor == 0)
                Refresh();
#endif
        }

        public int GetChangeColorFrequency()
        {
            return PlayerPrefs.GetInt("ChangeColorFrequency", 1);
        }

        private static Color GetButtonColor()
        {
            return IColorManager.instance.levelColors[IColorManager.instance.forceColor].GetColor("mat_UiButtonPrimary");
        }

        private int FREQUENCY
        {
            get
            {
#if LEVEL_COLORS
                return PlayerPrefs.GetInt("ChangeColorFrequency", 1);
#endif
                return -1;
            }
        }

        private void Refresh()
        {
            var index = UnityEngine.Random.Range(0, levelColors.Count);

            if (levelColors.Count <= FREQUENCY)
            {
                index = UnityEngine.Random.Range(0, levelColors.Count);
            }
            else
            {
                var _probabities = levelColors.Select(color => 1.0f / levelColors.Count).ToList();
                _probabities = _probabities.Normalize();

                var rnd = UnityEngine.Random.Range(0, levelColors.Count * 2) + 10;
                _probabities.Increase(index % (levelColors.Count), rnd);
                _probabities = _probabities.Normalize();

                index = 1;
                var random = UnityEngine.Random.value;
                while (random > _probabities[index - 1] && index < levelColors.Count)
                {
                    random -= _probabities[index - 1];
                    index++;
                }

                index--;
            }
        }

        private void OnKeyListChanged()
        {
            dicoKeyMat = new Dictionary<string, List<AAMaterial>>();
            foreach (LevelColors levelColor in levelColors)
            {
                levelColor.FillWithMyKEYold();
            }

            CreateNewEntryInDictionary();
        }


        public virtual void OnBeginLevelColorList(int index)
        {
#if LEVEL_COLORS
            if (forceColor == 0 && ChangeColorFrequency.Get() != 0)
            {
                AAPrefs.SetInt(AAPrefKeys.ForceColor, index);
                AnalyticsHandler.Event(AnalyticsEventName.ColorPicked, index);
            
                if (ScoreHandler.currentLevel >= 2)
                {
                  
                    if (ChangeColorFrequency.Get() == 1||ScoreHandler.currentLevel % ChangeColorFrequency.Get() == 0)
                    {
                        IColorManager.instance.forceColor = index;
                        StartCoroutine(Coroutine());
                        IEnumerator Coroutine()
                        {
                            yield return new WaitForSeconds(0.001f);
                            IColorManager.instance.forceColor = 0;
                        }
                    }
                    else
                    {
                        foreach (var key in IColorManager.instance.dicoKeyMat.Keys)
                        {
                            var list = IColorManager.instance.GetMat(key);
                            foreach (var mat in list)
                            {
                                mat.material.SetColor("_Color",
                                    IColorManager.instance.levelColors[forceColor].GetColor(key));
                            }
                        }
                    }
                }
            }
#endif
        }

        public virtual void OnEndLevelColorList(int index)
        {
#if LEVEL_COLORS
            if (forceColor == 0 && ChangeColorFrequency.Get() != 0)
            {
                var buttonColor = APrefs.Get(AAPrefKeys.ButtonColor);

                if (buttonColor != null)
                {
                    if (Enum.TryParse(typeof(UiButtonColorEnum), buttonColor, out var res))
                    {
                        var color = IColorManager.instance.levelColors[index].GetColorByEnum((UiButtonColorEnum) res);
                        APrefs.Set(AAPrefKeys.ButtonColor, res.ToString());
                        AAPrefs.SetInt(AAPrefKeys.ColorKey_R, (int) color.r);
                        AAPrefs.SetInt(AAPrefKeys.ColorKey_B, (int) color.b);
                    }
                }
            }
#endif
        }

        public virtual void CreateNewEntryInDictionary()
        {            
            dicoKeyMat = new();
        }

        public virtual bool ContainsColor(int colorIndex, string valueName)
        {
            return dicoKeyMat.ContainsKey(valueName);
        }

        public virtual Color GetColor(int currentLevel, string valueName)
        {
#if LEVEL_COLORS
            if (PlayerPrefs.GetInt("ChangeColorFrequency", 1) == 0)
            {
                if (ScoreHandler.currentLevel % 2 == 0)
                {
                    return Color.blue;
                }
                else
                {
                    return Color.red;
                }
            }

            if (forceColor != 0)
                return levelColors[forceColor].GetColor(valueName);

            return levelColors[PlayerPrefs.GetInt(AAPrefKeys.ForceColor, 0)].GetColor(valueName);
#endif
            return new Color();

        }

        public virtual List<AAMaterial> GetMat(string valueName)
        {
            if (dicoKeyMat.ContainsKey(valueName) == false)
                return null;

            return dicoKeyMat[valueName];
        }

        public virtual void SetColors(int currentLevel)
        {
            #if LEVEL_COLORS

            if (PlayerPrefs.GetInt("ChangeColorFrequency", 1) == 0)
            {
                if (ScoreHandler.currentLevel % 2 == 0)
                {
                    return;
                }
            }
            foreach (var valueName in dicoKeyMat.Keys)
            {
                var mats = GetMat(valueName);
                foreach (var mat in mats)
                {
                    if (mat.material == null)
                        continue;
                    if (mat.material.HasColor(valueName) == false)
                        continue;

                    mat.material.SetColor("_Color", instance.GetColor(ScoreHandler.currentLevel - 1, valueName));
                }
            }


#endif
        }

        public virtual void SetColors(int currentLevel, float duration)
        {
            #if LEVEL_COLORS

            if (PlayerPrefs.GetInt("ChangeColorFrequency", 1) == 0)
            {
                if (ScoreHandler.currentLevel % 2 == 0)
                {
                    return;
                }
            }

            foreach (var valueName in dicoKeyMat.Keys)
            {
                var mats = GetMat(valueName);
                foreach (var mat in mats)
                {
                    if (mat.material == null)
                        continue;
                    if (mat.material.HasColor(valueName) == false)
                        continue;
                    
                    if (Application.isPlaying && duration <= 0)
                        mat.material.SetColor("_Color", instance.GetColor(ScoreHandler.currentLevel - 1, valueName));
                    else
                        mat.material.DOColor(instance.GetColor(ScoreHandler.currentLevel - 1, valueName), duration);
                   
                }
            }

#endif
        }

        #region perf

       
        [Serializable]
        public class SerializableDictionary<TKey, TValue>: SerializableDictionaryBase<TKey, TValue, TValue> {
    
            protected override TValue GetValue(TValue[] storage, int i) => storage[i];
            protected override void SetValue(TValue[] storage, int i, TValue value) => storage[i] = value;
        }
       
        #endregion

        
    }
}
