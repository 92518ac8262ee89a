using UnityEngine;

/// <summary>
/// Scales the masses of the rigidbodies under this object so that they add up to 1.
/// </summary>
public class NormalizeMass : MonoBehaviour
{

    void Apply(Transform root)
    {
        var bodies = root.GetComponentsInChildren<Rigidbody>();
        float total = 0;
        foreach (var body in bodies)
            total += body.mass;
        foreach (var body in bodies)
            body.mass /= total;
    }

    public void Start()
    {
        Apply(transform);
    }
}
