using UnityEngine;

/// <summary>
/// Awake, OnEnable and Update are empty, so the particle system is not stepped.
/// </summary>
public class SimulateDeltaTime : MonoBehaviour
{
    private float lastTime;
    private ParticleSystem ps;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    void Update()
    {
    }
}
