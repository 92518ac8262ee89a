/*
 * Puts the chosen object into a shared GlobalGameObject asset on Awake, so other code can reach it
 * through that asset.
 */
using UnityEngine;
using TalroDor.Internal.SOEvent;

namespace TalroDor.Internal
{
    public class DORefGameObjectInGlobalGameOject : MonoBehaviour
    {
        [SerializeField] GameObject gameObjectToRegInGlobalGameObject = null;
        [SerializeField] GlobalGameObject globalGO = null;

        void Awake()
        {
            globalGO.value = gameObjectToRegInGlobalGameObject;
        }
    }
}
