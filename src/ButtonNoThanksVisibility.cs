/*
 * Component exposing one TextMeshPro text reference for Inspector assignment.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ButtonNoThanksVisibility : MonoBehaviour
{
    public TextMeshProUGUI TextMeshPro;
}
