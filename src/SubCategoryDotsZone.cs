/*
 * Holds a canvas group and category text references; Start does nothing.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;


public class SubCategoryDotsZone : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public List<TextMeshProUGUI> textButtonCategories;
    void Start()
    {

    }
}
