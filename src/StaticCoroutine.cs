/*
 * An empty MonoBehaviour that adds nothing beyond MonoBehaviour itself.
 */
using UnityEngine;

public class StaticCoroutine : MonoBehaviour
{
}
