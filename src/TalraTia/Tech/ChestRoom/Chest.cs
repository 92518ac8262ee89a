/*
 * One chest in the room grid. SetUp starts its idle animation and click handling, and a click asks
 * the parent ChestRoom to spend a key. ShowContent then reveals the reward in the chosen hider and
 * locks the button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalraTia.Tech.ChestRoom
{
    public class Chest : MonoBehaviour
    {
        public bool isOpen = false;
        public ChestVisual chestVisual;
        public GameObject chestHidderBig;
        public GameObject chestHidderText;
        
        private ChestHidder chestHidder;
        private Button button;

        public void SetUp(float _delay)
        {
            chestVisual.SetUp(_delay);
            
            button = GetComponent<Button>();
            button.onClick.AddListener(OnClick);
            button.interactable = true;
            // The hider is picked once here from isOpen, so changing isOpen after SetUp does not
            // switch it.
            chestHidder = isOpen ? chestHidderText.GetComponent<ChestHidder>() : chestHidderBig.GetComponent<ChestHidder>();
        }

        /// <summary>
        /// A click uses a key of the room, which opens the chest.
        /// </summary>
        private void OnClick()
        {
            GetComponentInParent<ChestRoom>().UseAKey(this);
        }

        public void OpenChest()
        {
            chestVisual.Open();
        }

        public void ShowContent(Sprite _sprite, Color _color, int _amount = -1)
        {  
            button.interactable = false;
            
            // An amount of -1, the default, shows the NEW_BEST label instead of a count; an amount
            // of 3 shows "x3".
            string text = (_amount == -1) ? ChestRoom.NEW_BEST : "x" + _amount;
            chestHidder.Set(text,_sprite,_color);
            chestHidder.Open();
            chestHidder.OnOpened();
        }

        public void Clean()
        {
            if (chestVisual != null)
                chestVisual.Clean();
        }
    }
}
