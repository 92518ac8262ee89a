/*
 * An empty MonoBehaviour that adds no behaviour beyond its base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour
{
}
