/*
 * Component storing a scale factor per skin, defaulting to 1.
 */
using UnityEngine;

public class SkinScale : MonoBehaviour
{
    public float scale = 1;
}
