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
    }
    
    public class SOSSingletonBase : SerializedScriptableObject
    {
        /// <summary>
        /// Unity calls OnEnable whenever the asset loads, so every subclass sets itself up through
        /// INIT.
        /// </summary>
        private void OnEnable()
        {
            INIT();
        }

       

        /// <summary>
        /// Empty by default; each settings asset overrides it with its own setup.
        /// </summary>
        public virtual void INIT() { }
    }
}
