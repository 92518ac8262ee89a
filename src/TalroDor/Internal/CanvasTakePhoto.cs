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
            Init();
        }
        /// <summary>
        /// The main camera renders into a texture, which the raw image shows live.
        /// </summary>
        public void OnClickedTurnOnCam()
        {
            Camera.main.targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
            imageRaw.texture = Camera.main.targetTexture;
            imageRaw.material = webCamMaterial;
            imageRaw.gameObject.SetActive(true);
        }

        /// <summary>
        /// Takes the picture the camera sees (scaled by snapShotScale when snapshots are used) unless
        /// the last one is kept, and the photo player shows it.
        /// </summary>
        public void OnClickedSavePic(bool updateSnapShot = true)
        {
            if (updateSnapShot)
            {
                var scale = useSnapShot ? snapShotScale : 1;
                var photo = new Texture2D((int) (Screen.width * scale), (int) (Screen.height * scale)) { name = "Photo" };
                RenderTexture.active = Camera.main.targetTexture;
                Camera.main.Render();
                photo.ReadPixels(new Rect(0, 0, photo.width, photo.height), 0, 0);
                photo.Apply();
                image.sprite = Sprite.Create(photo, new Rect(0, 0, photo.width, photo.height), Vector2.one / 2);
            }
            FindObjectOfType<CanvasPhotoPlayer>().ChangePhotoAndHide3dRenderer(image.sprite.texture);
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

        /// <summary>
        /// The slider sets the snapshot's scale.
        /// </summary>
        public void Init()
        {
            sliderScale.onValueChanged.AddListener(ScaleSnapshot);
            ScaleSnapshot(sliderScale.value);
        }

        /// <summary>
        /// Unity also calls Reset in the editor when the component is added or reset from the
        /// inspector. The camera no longer renders into a texture and no photo is kept.
        /// </summary>
        public void Reset()
        {
            Camera.main.targetTexture = null;
            imageRaw.texture = null;
            image.sprite = null;
        }
        void OnDisable()
        {
             
        }
        void OnDestroy()
        {
             
        }
    }
}
