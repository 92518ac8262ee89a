using DG.Tweening;
using UnityEngine;

public class ConstantRotation : MonoBehaviour
{
    public float rotSpeed = 1;
    public bool rot = true;
    public bool randomizeDirection = false;

    /// <summary>
    /// With randomizeDirection, each enable turns one way or the other by chance.
    /// </summary>
    void OnEnable()
    {
        if (randomizeDirection && Random.value < 0.5f)
            rotSpeed = -rotSpeed;
    }

    public void Go()
    {
        rot = true;
    }

    public void Stop()
    {
        rot = false;
    }

    /// <summary>
    /// This only stores rotSpeed.
    /// </summary>
    public void SetSpeed(float aSpeed)
    {
        rotSpeed = aSpeed;
    }

    /// <summary>
    /// Each fixed tick turns the object by rotSpeed degrees around z while it rotates.
    /// </summary>
    public void ONFixedUpdate(bool gameHasStarted)
    {
        if (rot)
            transform.Rotate(0, 0, rotSpeed);
    }
}
