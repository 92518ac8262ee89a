using System.Collections.Generic;
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    [RequireComponent(typeof(AAGameEventListener))]
    public class Spawnable<T> : AAMonoBehaviour where T : PooledPrefabMonobehavior
    {
        [SerializeField] T prefab;
        [SerializeField] List<T> spawnedList = new List<T>();

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        public virtual void SpawnAll()
        {
        }

        /// <summary>
        /// Both reload handlers call DespawnAll, so an override of DespawnAll serves either entry
        /// point.
        /// </summary>
        public virtual void MainSceneWillBeReloaded()
        {
            DespawnAll();
        }

        public virtual void AAGameEvent_MainSceneWillBeReloaded()
        {
            DespawnAll();
        }

        /// <summary>
        /// A pooled copy of the prefab at that local position under this spawner, kept in the list.
        /// </summary>
        public virtual T Spawn(Vector3 localPosition)
        {
            var spawned = (T) prefab.Spawn(transform.position);
            spawned.transform.SetParent(transform);
            spawned.transform.localPosition = localPosition;
            spawnedList.Add(spawned);
            return spawned;
        }
        

        /// <summary>
        /// The spawned copies still out go back to their pool.
        /// </summary>
        protected virtual void DespawnAll()
        {
            foreach (var spawned in spawnedList)
                if (spawned != null)
                    EzPool.Destroy(spawned.gameObject);
            spawnedList.Clear();
        }
    }
}
