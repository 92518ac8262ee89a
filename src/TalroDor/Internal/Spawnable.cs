using System.Collections.Generic;
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    [RequireComponent(typeof(AAGameEventListener_OnMainSceneWillBeReloaded))]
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
        /// The base returns null; callers get an instance only from a subclass override.
        /// </summary>
        public virtual T Spawn(Vector3 localPosition)
        {
            return null;
        }
        

        protected virtual void DespawnAll()
        {
        }
    }
}
