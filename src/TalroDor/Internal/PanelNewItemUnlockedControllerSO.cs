/*
 * A singleton that picks the item next in line to unlock and shows copies of items.
 * DONewItemPanelLogic takes the item right after index 0 and unlocks it if its name is not yet in
 * the persisted list. Show(Item) activates myGameObject, puts a fresh copy beside the item and
 * unlocks the item by the same name test. The list reference must be set, in the inspector or
 * through Set_listItemsAlreadyUnlocked, before Show(Item), which reads it with no null check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.Internal
{
    public partial class PanelNewItemUnlockedControllerSO : AAMonoBehaviour
    {
        [SerializeField] public GameObject myGameObject = null;
        [SerializeField] public PanelNewItemUnlocked panelNewItemUnlocked = null;

        public static PanelNewItemUnlockedControllerSO instance;

        [SerializeField]
        GlobalPlayerPrefsListString _listItemsAlreadyUnlocked = null;

        GameObject instantiateObjectToShow = null;

        void Awake()
        {
            if (instance == null)
                instance = this;
            else
            {
                // A later duplicate destroys its whole GameObject, so instance stays the first
                // one.
                Destroy(this.gameObject);
                return;
            }
        }
        public void DONewItemPanelLogic(List<Item> allItems)
        {
            // Every incoming item name is logged between separator lines before any decision is
            // made.
            print("---------------");
            foreach (var item in allItems)
            {
                print($"{item.name}");
            }
            print("---------------");
            // Get first list (next to unlock)
            List<Item> firstList = new List<Item>();
            List<string> items = new List<string>();
            List<Item> itemsToShow = new List<Item>();
            // Starting at 1 skips index 0, and firstList is capped at one entry, so it holds only
            // allItems[1]. With [A, B, C], firstList is [B] and items is [B, C]; with fewer than
            // two items nothing can unlock.
            for (int i = 1; i < allItems.Count; i++)
            {
                if (firstList.Count >= 1)
                {
                }
                else
                {
                    firstList.Add(allItems[i]);
                }
                items.Add(allItems[i].name);
            }

            // Get second list (NEW next to unlock)
            if (this._listItemsAlreadyUnlocked == null || this._listItemsAlreadyUnlocked._dataList == null || this._listItemsAlreadyUnlocked._dataList._items == null)
            {
                // Any missing link in the list chain ends the method here, after the lists are
                // built but before anything unlocks.
                Debug.LogWarning("_listItemsAlreadyUnlocked has not been assigned");
                return;
            }

            var listString = this._listItemsAlreadyUnlocked._dataList._items;

            // Get firstlist without list string == unlocked yet
            foreach (var item in firstList)
            {
                Debug.Log("Object in item first list:" + item.name);

                // Matching uses string.Equals, an exact ordinal comparison of the item's name with
                // each stored entry.
                if (!listString.Exists((string s) => s.Equals(item.name)))
                {
                    Debug.Log("Not exist in item list");
                    itemsToShow.Add(item);
                    UnlockItem(item);
                }
            }
        }

        /// <summary>
        /// Lets the persisted list be supplied at runtime instead of through the inspector.
        /// </summary>
        public void Set_listItemsAlreadyUnlocked(GlobalPlayerPrefsListString l)
        {
            _listItemsAlreadyUnlocked = l;
        }

        [ContextMenu("Active Container In Editor")]
        void ActiveContainer()
        {
            myGameObject.SetActive(true);
        }

        public void Show(List<Item> items)
        {
            DONewItemPanelLogic(items);
        }

        public void Show(Item itemToShow)
        {
            // A null item returns before myGameObject is activated.
            if (itemToShow == null)
                return;

            myGameObject.SetActive(true);

            if (instantiateObjectToShow != null)
            {
                Debug.Log("Instantiated Item");
            }
            // The copy is made only when the item has a parent, and it is placed beside the
            // original under that parent, in place of the copy shown before.
            if(itemToShow.transform.parent) // HORRIBLE
            {
                Destroy(instantiateObjectToShow);
                instantiateObjectToShow = Instantiate(itemToShow.gameObject, itemToShow.transform.parent); 
            }

            // When the item has no parent, any copy from an earlier call is reactivated instead.
            // The warning appears only if no copy exists yet.
            if(instantiateObjectToShow)
            {
                instantiateObjectToShow.SetActive(true);
            }
            else
            {
                Debug.LogWarning("itemToShow.transform.parent is null"); // Horrible too !!!
            }

            // Find returns null when no stored name matches, which marks the item as not yet
            // unlocked.
            string playerPrefsValue = this._listItemsAlreadyUnlocked._dataList._items.Find((string s) => s.Equals(itemToShow.name));
            if (playerPrefsValue == null)
            {
                this.UnlockItem(itemToShow);
            }
        }
    }
}
