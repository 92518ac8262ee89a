/*
 * Passes trigger entries on this object to the diamond container's collect handler.
 */
using UnityEngine;

public class DiamondCollisionListener : MonoBehaviour
{
    public DiamondContainer diamondContainer;

    void OnTriggerEnter(Collider other)
    {
        diamondContainer.DOOnTriggerEnter(other);
    }
}
