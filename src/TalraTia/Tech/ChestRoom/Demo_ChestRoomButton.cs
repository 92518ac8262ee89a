using UnityEngine;

namespace TalraTia.Tech.ChestRoom
{
    public class Demo_ChestRoomButton : MonoBehaviour
    {
        public void Start()
        {
        }

        /// <summary>
        /// Goes through the shared Instance, so a ChestRoom must exist first.
        /// </summary>
        public void ShowChestRoom()
        {
            ChestRoom.Instance.Show();
        }
    }
}
