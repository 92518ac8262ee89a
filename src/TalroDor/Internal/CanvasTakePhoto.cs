using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;

namespace TalroDor.Internal
{
    public class CanvasTakePhoto : MonoBehaviour
    {
        public Image image;
        public RawImage imageRaw;
        public Material webCamMaterial;
        public Slider sliderScale;
        /// <summary>
        /// Set only through UseSnapShot; false until that is first called.
        /// </summary>
        bool useSnapShot;
        float snapShotScale;

        Coroutine webcamCoroutine;

        void Awake()
        {
        }
        public void OnClickedTurnOnCam()
        {
             
        }

        public void OnClickedSavePic(bool updateSnapShot = true)
        {
             
        }

        public void UseSnapShot(bool use)
        {
            useSnapShot = use;
        }
        /// <summary>
        /// Called with no argument, the scale becomes 0.5; before any call snapShotScale is 0.
        /// </summary>
        public void ScaleSnapshot(float scale = 0.5f)
        {
            snapShotScale = scale;
        }

        public void Init()
        {
             
        }

        /// <summary>
        /// Unity also calls Reset in the editor when the component is added or reset from the
        /// inspector.
        /// </summary>
        public void Reset()
        {
             
        }
        void OnDisable()
        {
             
        }
        void OnDestroy()
        {
             
        }
    }
}
