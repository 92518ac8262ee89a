using DG.Tweening;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TalroDor.Internal.Settings
{
    public class SOSingleton<T>: SOSSingletonBase where T : SOSSingletonBase
    {
        public static T _instance;
        public static T instance => _instance;

        /// <summary>
        /// The asset that loaded last is the instance.
        /// </summary>
        protected override void OnEnable()
        {
            _instance = this as T;
            base.OnEnable();
        }
    }
    
    public class SOSSingletonBase : SerializedScriptableObject
    {
        /// <summary>
        /// Unity calls OnEnable whenever the asset loads, so every subclass sets itself up through
        /// INIT.
        /// </summary>
        protected virtual void OnEnable()
        {
            INIT();
        }

        /// <summary>
        /// The settings assets keep their values in PlayerPrefs, so they are back after a restart.
        /// </summary>
        public int GetInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

       

        /// <summary>
        /// Empty by default; each settings asset overrides it with its own setup.
        /// </summary>
        public virtual void INIT() { }
    }
}
