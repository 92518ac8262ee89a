/*
 * Shows a still photo in place of the 3D scene: showing sets the texture on the raw image,
 * activates the canvas and disables each listed renderer, and hiding turns the canvas off and
 * re-enables them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.Internal;

namespace TalroDor.Internal
{
    public class CanvasPhotoPlayer : MonoBehaviour
    {

        [SerializeField]
        private GameObject canvas;
        [SerializeField]
        private RawImage imagePhoto;
        [SerializeField]
        private List<Renderer> _renderersToHide;

        /// <summary>
        /// The photo shows on its canvas in place of the scene's renderers.
        /// </summary>
        public void ChangePhotoAndHide3dRenderer(Texture texturePhoto)
        {
            imagePhoto.texture = texturePhoto;
            canvas.SetActive(true);
            _renderersToHide.ForEach(r => r.enabled = false);
        }

        public void HidePhoto()
        {
            // The last texture stays assigned to the raw image.
            canvas.SetActive(false);
            _renderersToHide.ForEach(r => r.enabled = true);
        }
    }
}
