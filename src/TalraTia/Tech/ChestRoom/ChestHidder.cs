/*
 * Reveals a chest's reward. Set fills the text and sprite, and Open activates the object and fires
 * the open trigger. OnOpened enables the item's animator after a short wait.
 */
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tech.ChestRoom
{
    public class ChestHidder : MonoBehaviour
    {
        public Animator animator;
        public TextMeshProUGUI text;
        public Image image;
        
        private const string open = "Open";
        private const float delayItemAnimator = 0.01f;
        public void Set(string _text, Sprite _sprite, Color _color)
        {
            text.text = _text;
            image.sprite = _sprite;
            image.color = _color;
        }
        
        public void Open()
        {
            gameObject.SetActive(true);
            animator.SetTrigger(open);
        }

        public void OnOpened()
        {
            WaitBeforeItemAnimator();
        }

        private async void WaitBeforeItemAnimator()
        {
            // The 0.01 second constant becomes a 10 ms Task.Delay, and being async void, the
            // caller does not wait for it.
            await Task.Delay((int)(delayItemAnimator * 1000));
            Animator _itemAnimator = image.GetComponent<Animator>();
            _itemAnimator.enabled = true;
        }
    }
}
