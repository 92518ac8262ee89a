using UnityEngine;

namespace TalraTia.Tech.ChestRoom
{
    public class Demo_ChestRoomButton : MonoBehaviour
    {
        public void Start()
        {
        }

        /// <summary>
        /// Opens the chest room when the keys are enough.
        /// </summary>
        public void ShowChestRoom()
        {
            ChestRoomKeysManager.Instance.TryOpenChestRoom();
        }
    }
}
