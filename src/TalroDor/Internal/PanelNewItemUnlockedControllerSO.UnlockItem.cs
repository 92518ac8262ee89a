namespace TalroDor.Internal
{
    public partial class PanelNewItemUnlockedControllerSO
    {
        /// <summary>
        /// The item joins the saved list of items already unlocked, and the panel shows it.
        /// </summary>
        void UnlockItem(Item item)
        {
            _listItemsAlreadyUnlocked._dataList._items.Add(item.name);
            _listItemsAlreadyUnlocked.Save();
            panelNewItemUnlocked.Show(item.GetObjectToShowInUI().transform, "New skin unlocked!");
        }
    }
}
