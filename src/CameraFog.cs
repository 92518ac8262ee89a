using UnityEngine;

public class CameraFog : MonoBehaviour
{
    void Start()
    {
    }
}
