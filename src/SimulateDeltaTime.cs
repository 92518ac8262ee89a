using UnityEngine;

/// <summary>
/// Steps the particle system by real time, so it plays on while the game is paused.
/// </summary>
public class SimulateDeltaTime : MonoBehaviour
{
    private float lastTime;
    private ParticleSystem ps;

    private void Awake()
    {
        ps = GetComponent<ParticleSystem>();
    }

    private void OnEnable()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        ps.Simulate(Time.realtimeSinceStartup - lastTime, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
