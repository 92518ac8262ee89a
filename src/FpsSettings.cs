/*
 * Serializable frame-timing preset whose Apply pushes its three values into Unity's global
 * settings.
 */
using UnityEngine;

[System.Serializable]
public class FpsSettings
{


    public int targetFrameRate;
    public float fixedDeltaTime;
    public float maximumDeltaTime;

    /// <summary>
    /// The game runs at these.
    /// </summary>
    public void Apply()
    {
        // Takes effect immediately and stays for the whole app until overwritten.
        Application.targetFrameRate = targetFrameRate;
        // Interval in seconds between physics (FixedUpdate) steps.
        Time.fixedDeltaTime = fixedDeltaTime;
        // Upper bound on the delta time Unity reports for one frame.
        Time.maximumDeltaTime = maximumDeltaTime;
    }

}
