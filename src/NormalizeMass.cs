using UnityEngine;

/// <summary>
/// Apply and Start have empty bodies, so this component changes nothing.
/// </summary>
public class NormalizeMass : MonoBehaviour
{

    void Apply(Transform root)
    {
    }

    public void Start()
    {
    }
}
