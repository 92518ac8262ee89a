/*
 * One key icon whose state is the sprite it shows plus a flag. Enable sets both, while Disable
 * changes only the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tech.ChestRoom
{
    public class KeyVisual : MonoBehaviour
    {
        public Image image;
        public Sprite keyEnable;
        public Sprite keyDisable;
        public Image fadeLight;
        public bool isKeyEnable = false;
        public bool CanBeEnable()
        {
            return image.sprite == keyDisable;
        }
        
        public void Enable()
        {
            image.sprite = keyEnable;
            fadeLight.gameObject.SetActive(true);
            isKeyEnable = true;
        }

        public bool CanBeDisable()
        {
            // Both checks are needed, because Disable swaps the sprite back but leaves isKeyEnable
            // true.
            return image.sprite == keyEnable && isKeyEnable;
        }

        public void Disable()
        {
            image.sprite = keyDisable;
        }

        private void CheckImage()
        {
            // Any sprite other than the two known ones is treated as disabled.
            if (image.sprite != keyDisable && image.sprite != keyEnable)
            {
                image.sprite = keyDisable;
            }
        }
    }
}
