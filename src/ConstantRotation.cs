using DG.Tweening;
using UnityEngine;

public class ConstantRotation : MonoBehaviour
{
    public float rotSpeed = 1;
    public bool rot = true;
    public bool randomizeDirection = false;

    void OnEnable()
    {
    }

    public void Go()
    {
    }

    public void Stop()
    {
    }

    /// <summary>
    /// This only stores rotSpeed. Go, Stop and OnEnable have empty bodies here.
    /// </summary>
    public void SetSpeed(float aSpeed)
    {
        rotSpeed = aSpeed;
    }

    public void ONFixedUpdate(bool b)
    {
        
    }
}
