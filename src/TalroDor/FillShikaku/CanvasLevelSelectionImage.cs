/*
 * Level selection component exposing one UI Image reference.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.FillShikaku
{
    public class CanvasLevelSelectionImage : MonoBehaviour
    {
        public Image image;
    }
}
