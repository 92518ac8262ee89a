/*
 * Component holding a RectTransform and a Transform reference; DOAwake can be run by hand from its
 * context menu in the Unity editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TalroDor.Internal
{
    public class ResetMenuManagerElementSceneLoaded : MonoBehaviour
    {
        public RectTransform rect;
        public Transform t;

        [ContextMenu("DO AWAKE")]
        void DOAwake()
        {
        }

        void Start()
        {
        }

        void SceneManagerOnSceneLoaded(Scene arg0, LoadSceneMode arg1)
        {
        }

        void SceneManagerOnSceneUnloaded(Scene arg0)
        {
        }

        void OnDestroy()
        {
        }
    }
}
