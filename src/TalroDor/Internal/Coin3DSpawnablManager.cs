using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace TalroDor.Internal
{
    public class Coin3DSpawnablManager : AAMonoBehaviour
    {
        
        /// <summary>
        /// Spawnables assigned in the Inspector. level1Only is held apart from this list.
        /// </summary>
        [SerializeField] private List<Coin3DSpawnable> list;
        [SerializeField] private Coin3DSpawnable level1Only;

        private void Awake()
        {

        }

        /// <summary>
        /// Level 1 spawns its own coins; every other level spawns those of the list.
        /// </summary>
        public void DOSPAWN(int currentLevel)
        {
            if (currentLevel == 1)
                level1Only.Spawn(Vector3.zero);
            else
                list.ForEach(spawnable => spawnable.Spawn(Vector3.zero));
        }
    }
}
