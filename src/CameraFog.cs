using UnityEngine;

public class CameraFog : MonoBehaviour
{
    /// <summary>
    /// The camera's scene is drawn with fog.
    /// </summary>
    void Start()
    {
        RenderSettings.fog = true;
    }
}
