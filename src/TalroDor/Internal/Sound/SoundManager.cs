using UnityEngine;
using TalroDor.Internal.Settings;
using UnityEngine.SceneManagement;
using System.Threading.Tasks;

namespace TalroDor.Internal.Sound
{
    public class SoundManager : MonoBehaviour
    {
        private static SoundManager instance;
        public static bool InstanceEnabled
        {
            get
            {
                // Unity's null check also reports true for a destroyed instance.
                return instance != null;
            }
        }

        public static bool isActivate = true;

        [SerializeField]
        private SoundManagerDicoSoundSO _soundManagerDicoSoundSO;

        private SoundFXDictionary dicSound
        {
            get { return _soundManagerDicoSoundSO.dicSound; }
        }

        public float volumeCoef = .5f;

        private bool isInit = false;

        private void Awake()
        {
            DontDestroyOnLoad(this);

            // The first instance becomes the static one; later copies destroy their GameObject.
            // They still subscribe to sceneLoaded below, but the OnDisable that runs when they are
            // destroyed removes the handler again.
            if (instance == null)
            {
                instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
            //
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnDestroy()
        {
        }

        public void OnABTestInitialized()
        {
        }

        /// <summary>
        /// isInit turns true only after InitPool finishes, which yields once per dictionary entry,
        /// so setup is spread over later resumptions rather than done within Start.
        /// </summary>
        async void Start()
        {
            await InitPool();
            isInit = true;
        }

        /// <summary>
        /// Like the other static helpers, this needs an instance set in Awake; before that,
        /// instance is null and the call throws. Null or inactive entries are skipped.
        /// </summary>
        public static void DespawnAll()
        {
            foreach (var item in instance.dicSound)
            {
                AAAudioSource s = item.Value;
                if (s != null && s.isActiveAndEnabled)
                {
                    s.gameObject.SetActive(false);
                }

            }
        }
        private async Task InitPool()
        {
            foreach (var item in _soundManagerDicoSoundSO.dicSound)
            {
                AAAudioSource s = item.Value;
                await Task.Yield();
            }

        }

        /// <summary>
        /// Returns null when the name has no entry; otherwise returns the shared source from the
        /// dictionary.
        /// </summary>
        public static AAAudioSource PlayFX(string fxName)
        {
            AAAudioSource s = instance.dicSound.GetElement(fxName);
            if (s != null)
            {
                s.Play(instance);
                return s;
            }
            return null;
        }
        public static AAAudioSource PlayFX(string fxName, float pitch)
        {
            AAAudioSource s = instance.dicSound.GetElement(fxName);
            if (s != null)
            {
                s.Play(pitch, instance);
                return s;
            }
            return null;

        }

        /// <summary>
        /// Stop to play the audio clip
        /// </summary>
        /// <param name="fxName"></param>
        public static void StopFX(string fxName)
        {
            AAAudioSource s = instance.dicSound.GetElement(fxName);
            if (s != null)
            {
                s.Stop();
            }
        }

        /// <summary>
        /// The handler is added only in Awake, so after a disable the manager stops receiving
        /// sceneLoaded.
        /// </summary>
        private void OnDisable()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        #region STATIC
        public static void OnClicked()
        {
        }
        #endregion

        void OnSceneLoaded(Scene _scene, LoadSceneMode mode)
        {
             
        }
    }
}
