using UnityEngine;
using TalroDor.Internal.Settings;
using UnityEngine.SceneManagement;
using System.Linq;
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

        /// <summary>
        /// Sounds on or off, as the player's toggle left it; kept in PlayerPrefs.
        /// </summary>
        public static bool isActivate = true;
        const string IS_ACTIVATE_KEY = "SoundManager.isActivate";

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
                isActivate = PlayerPrefs.GetInt(IS_ACTIVATE_KEY, 1) == 1;
                _soundManagerDicoSoundSO.BuildDico();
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
        /// so setup is spread over the next frames rather than done within Start.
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
        /// <summary>
        /// Each sound of the dictionary gets its own source under this manager, which the
        /// dictionary then holds.
        /// </summary>
        private async Task InitPool()
        {
            foreach (var item in _soundManagerDicoSoundSO.dicSound.ToList())
            {
                AAAudioSource s = item.Value;
                dicSound[item.Key] = Instantiate(s, transform);
                await Task.Yield();
            }

        }

        /// <summary>
        /// Returns null when the name has no entry or the sounds are off; otherwise returns the
        /// shared source from the dictionary.
        /// </summary>
        public static AAAudioSource PlayFX(string fxName)
        {
            AAAudioSource s = instance.dicSound.GetElement(fxName);
            if (s != null && isActivate)
            {
                s.Play(instance);
                return s;
            }
            return null;
        }
        public static AAAudioSource PlayFX(string fxName, float pitch)
        {
            AAAudioSource s = instance.dicSound.GetElement(fxName);
            if (s != null && isActivate)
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
        /// <summary>
        /// The sound toggle: sounds go off or on, and stay so after a restart.
        /// </summary>
        public static void OnClicked()
        {
            isActivate = !isActivate;
            PlayerPrefs.SetInt(IS_ACTIVATE_KEY, isActivate ? 1 : 0);
            if (!isActivate)
                DespawnAll();
        }
        #endregion

        void OnSceneLoaded(Scene _scene, LoadSceneMode mode)
        {
             
        }
    }
}
