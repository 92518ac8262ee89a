/*
 * Spawns chests into the grid, staggering the start of each one's idle animation, and reports
 * whether any chest is still closed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TalraTia.Tech.ChestRoom
{
    public class ChestArea : MonoBehaviour
    {
        public Chest chest;
        public GameObject chestGrid;
        private readonly List<Chest> chests = new List<Chest>();
        
        public void FillGrid(int _numberOfChests)
        {
            for (int i = 0; i < _numberOfChests; i++)
            {
                Chest _chest = Instantiate(chest, chestGrid.transform);
                // Each chest starts its idle loop i periods later: with timeBetweenLoop 2, the
                // third chest (i = 2) waits 4 seconds.
                _chest.SetUp(_chest.chestVisual.timeBetweenLoop * i);
                chests.Add(_chest);
            }
        }

        public bool IsChestAvailable()
        {
            foreach (var _chest in chests)
            {
                if (!_chest.isOpen)
                {
                    return true;
                }
            }

            return false;
        }

        public void Clean()
        {
            // Stops every idle loop before the list is emptied; the chest objects are not
            // destroyed here.
            foreach (var _chest in chests)
            {
                _chest.Clean();
            }
            chests.Clear();
        }
    }
}
