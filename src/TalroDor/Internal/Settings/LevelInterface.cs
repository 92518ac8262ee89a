using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ContextMenu = UnityEngine.ContextMenu;

namespace TalroDor.Internal.Settings
{
    [System.Serializable]
    public class LevelList
    {
        public string _name;
        [SerializeField] public List<string> _tutoLevelsPath;
        [SerializeField] public List<string> _levelsPath;
        [SerializeField] public List<string> _bonusLevelsPath;
        
        public static bool showlevelPathLists() => false;

    }
    
    [System.Serializable]
    public class LevelManagerInterface : SOSingleton<LevelManagerInterface>
    {
        public bool showlevelPathLists;

        [SerializeField] private protected List<LevelList> _levelLists;
        [SerializeField] private protected GlobalBool BONUS_LEVEL;
        [SerializeField] private protected GlobalBool TUTO_LEVEL;
        [SerializeField] private protected ABTestHandlerSO _ABTestHandlerSO;
        [NonSerialized] internal List<string> _tutoLevelsPath = new List<string>();
        [NonSerialized] internal List<string> _levelsPath = new List<string>();
      
        [NonSerialized] internal List<string> _bonusLevelsPath = new List<string>();

        internal bool isInit;
        [SerializeField] public LevelList dailyChallengeLevelList;
        [SerializeField] private LevelList currentLevelList;
        const int num_of_loop = 1;
        
        [SerializeField] GlobalInt levelBonusFrequency;
        [SerializeField] GlobalInt newItemFrequency;

        public LevelInterface lastLevelPlayed;

        public static bool IsPlaying()
        {
            return isPlaying;
        }

#pragma warning disable CS0108
        public override void INIT()
#pragma warning restore CS0108
        {
            isInit = false;
            if (currentLevelList == null)
            {
                
                if (_levelLists.Count == 1)
                {
                    currentLevelList = _levelLists[0];
                }

                DOInit();
            }
        }

        /// <summary>
        /// Builds the lists of the current level list.
        /// </summary>
        public virtual void DOInit()
        {
            INIT_LEVEL_MANAGER(_levelLists.IndexOf(currentLevelList));
        }

        [ContextMenu("INIT_LEVEL_MANAGER")]
        public virtual void INIT_LEVEL_MANAGER(int levelListIndex)
        {
#if LEVEL_COLORS
            IColorManager.instance.OnBeginLevelColorList(levelListIndex);
#endif

            var levelList = _levelLists.ElementAtOrDefault(levelListIndex);

            if (levelList == null)
                levelList = dailyChallengeLevelList;

            BuildLevels(levelList);
           
            isInit = true;

#if LEVEL_COLORS
            IColorManager.instance.OnEndLevelColorList(levelListIndex);
#endif
        }


        string GetLevel(int _currentLevelIndex)
        {
            return _levelsPath[_currentLevelIndex];
        }

        public virtual void BuildLevels(LevelList _LevelListSO)
        {
            PrepareListLevels(_LevelListSO);
        }

        public virtual void PrepareListLevels(LevelList _LevelListSO)
        {
            var loadedLevels = new List<UILevelDataSO>();
            List<string> levelNames;
            _tutoLevelsPath = new List<string>(_LevelListSO._tutoLevelsPath);
            _levelsPath = new List<string>(_LevelListSO._levelsPath);
            _bonusLevelsPath = new List<string>(_LevelListSO._bonusLevelsPath);
           
            if (TUTO_LEVEL.value)
            {
                if (ABTestHandlerInterface.GetPlayerTestGroup() == "inverse_tuto_order")
                {
                    _levelsPath.InsertRange(0, _tutoLevelsPath);
                }
                else
                _levelsPath.AddRange(_tutoLevelsPath);
            }

            foreach (var path in _levelsPath)
            {               
                var level = Resources.Load<UILevelDataSO>(path);                

                if (System.Object.ReferenceEquals(level, null))
                {
                    Debug.Log("Path n'existe pas " + path);
                    continue;
                }
                
                loadedLevels.Add(level);
            }

            levelNames = new List<string>();
            if (TUTO_LEVEL.value == false && (CurrentLevel.Get() == 2 && SceneManager.GetActiveScene().name == LevelManager.DailyChallengeId) == false)
            {
                foreach (var item in _levelsPath)
                {
                    Resources.UnloadAsset(Resources.Load(item));
                    levelNames.Add(item);
                }


                for (int j = 0; j < num_of_loop; j++)
                {
                    if (BONUS_LEVEL.value)
                    {
                        _bonusLevelsPath.Clear();
                    }

                    if (_levelsPath.Count > 0)
                        _levelsPath.RemoveAt(0);
                    List<String> doubledLevelNames = new List<string>(levelNames);
                    doubledLevelNames.AddRange(levelNames);
                    foreach (var item in doubledLevelNames)
                    {
                        _levelsPath.Add(item);
                    }

                    levelNames.Clear();
                }
            }

           
            
            if (loadedLevels.Count == 0)
            {
                Debug.LogError("invalid level path");
            }
            
            if (loadedLevels.Count < 10)
            {
                Debug.LogError("you must have at least 10 levels");
            }
        }

        public virtual void DOSomeCustomLogicOnLevel()
        {

        }

        static bool isPlaying => Application.isPlaying;

        static Color GetButtonColor()
        {
            return IColorManager.instance.levelColors[IColorManager.instance.forceColor]
                .GetColor("mat_UiButtonPrimary");
        }

        /// <summary>
        /// The level at that index of the named list (the daily challenge list when no list has that
        /// name), made from its prefab and initialised.
        /// </summary>
        public virtual LevelInterface GetLevel(int currentLevel, string levelListName)
        {
            INIT_LEVEL_MANAGER(_levelLists.FindIndex(list => list._name == levelListName));
            lastLevelPlayed = Instantiate(Resources.Load<UILevelDataSO>(GetLevel(currentLevel)).levelPrefab);
            lastLevelPlayed.Init();
            return lastLevelPlayed;
        }

        public virtual void ValidateLevels()
        {
            
        }

        public virtual bool levelsIsOk()
        {
            return true;
        }
    }
}
