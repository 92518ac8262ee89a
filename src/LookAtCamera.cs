using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    /// <summary>
    /// The camera it faces, cached at Start.
    /// </summary>
    private Camera _mainCamera;

    void Start()
    {
        _mainCamera = Camera.main;
    }

    /// <summary>
    /// Turned as the camera is, so it faces it.
    /// </summary>
    void Update()
    {
        transform.rotation = _mainCamera.transform.rotation;
    }
}
