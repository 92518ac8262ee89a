using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    /// <summary>
    /// Start and Update are empty, so the camera is never cached and nothing turns.
    /// </summary>
    private Camera _mainCamera;

    void Start()
    {
    }

    void Update()
    {
    }
}
