/*
 * Component that holds the GameObject chosen to represent this item in UI and returns it through
 * GetObjectToShowInUI.
 */
using UnityEngine;

namespace TalroDor.Internal
{
    [System.Serializable]
    [ExecuteInEditMode]
    public class Item : MonoBehaviour
    {
        [SerializeField] public GameObject gameObjectToShowInUI;

        public GameObject GetObjectToShowInUI()
        {
            return gameObjectToShowInUI;
        }
    }
}
