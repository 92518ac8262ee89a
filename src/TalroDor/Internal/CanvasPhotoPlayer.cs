using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;
using TalroDor.Internal.Geo;

namespace TalroDor.Internal
{
    /// <summary>
    /// Pairs a canvas and a RawImage used for a photo with a list of scene renderers assigned in
    /// the inspector.
    /// </summary>
    public class CanvasPhotoPlayer : MonoBehaviour
    {

        [SerializeField]
        private GameObject canvas;
        [SerializeField]
        private RawImage imagePhoto;
        [SerializeField]
        private List<Renderer> _renderersToHide;

        public void ChangePhotoAndHide3dRenderer(Texture texturePhoto)
        {
             
        }

        public void HidePhoto()
        {
             
        }
    }
}
