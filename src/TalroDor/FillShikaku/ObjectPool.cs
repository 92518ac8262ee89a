/*
 * Recycles instances of one prefab. Get hands out a free instance and reactivates it, or
 * instantiates a new one under the pool's transform when none is free. ReturnObject deactivates
 * the object and moves it back to the free list. Awake must run before either call, since it
 * creates both lists.
 */
using UnityEngine;

namespace TalroDor.FillShikaku
{
    /// <summary>
    /// _pooler = ObjectPool.Get();
    /// ObjectPool.ReturnObject(_pooler);
    /// </summary>
    public class ObjectPool<T> : MonoBehaviour where T : MonoBehaviour {
     
        [Tooltip("Prefab for this object pool")]
        public T m_prefab;
        [Tooltip("Size of this object pool")]
        public int m_size;
     
        private System.Collections.Generic.List<T> m_freeList;
        private System.Collections.Generic.List<T> m_usedList;
     
        public void Awake() {
            m_freeList = new System.Collections.Generic.List<T>();
            m_usedList = new System.Collections.Generic.List<T>();
        }
     
        public T Get() {
            if(m_freeList.Count == 0) {
                T _obj = Instantiate(m_prefab, transform);
                m_usedList.Add(_obj);
                return _obj;
            }
            else {
                // The most recently returned object is reused first.
                var lastIndex = m_freeList.Count - 1;
                m_usedList.Add(m_freeList[lastIndex]);
                m_freeList.RemoveAt(lastIndex);
                m_usedList[m_usedList.Count - 1].gameObject.SetActive(true);
                return m_usedList[m_usedList.Count - 1];
            }
        }
     
        public void ReturnObject(T pooledObject) {
            // The object must come from Get and not already be returned.
            int i = m_usedList.IndexOf(pooledObject);
            m_freeList.Add(pooledObject);
            m_usedList[i].gameObject.SetActive(false);
            m_usedList.RemoveAt(i);
        }
    }
}
