 /*
  * Keeps each page the size of this viewport, rounded to whole units, and has the canvas lay its
  * pages out again after each resize.
  */
 using UnityEngine;
using UnityEngine.UI;
  
 namespace TalroDor.FillShikaku {
   [ExecuteInEditMode]
   public class MultiTabPagesViewport : MonoBehaviour {
     [SerializeField] private MultiTabCanvas multiTabCanvas;
  
     private void OnRectTransformDimensionsChange() {
       var rt = transform as RectTransform;
       var pagesSize = new Vector2(Mathf.RoundToInt(rt.rect.width), Mathf.RoundToInt(rt.rect.height));
       foreach (var page in multiTabCanvas.pages) {
         page.UpdateSize(pagesSize);
       }
       multiTabCanvas.UpdatePagesSize();
     }
   }
 }
