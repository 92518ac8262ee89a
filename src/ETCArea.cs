/*
 * Serializable UI area component that hides its Image unless show is set, and can snap its
 * RectTransform into one screen corner from a preset. ApplyPreset does nothing outside a canvas,
 * and Choose matches no case, so it leaves the rect unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ETCArea : MonoBehaviour{
   
    public enum AreaPreset{ Choose, TopLeft, TopRight, BottomLeft, BottomRight}
    public bool show = false;
    

    // The area's image is seen only when show is set
    public void Awake(){
        GetComponent<UnityEngine.UI.Image>().enabled = show;
    }


    // Apply area preset position
    public void ApplyPreset(ETCArea.AreaPreset preset){
        // Returns early when no Canvas is found on this object or a parent, leaving the rect
        // untouched.
        if (GetComponentInParent<Canvas>() == null)
            return;

        // The preset moves this area's own RectTransform, inside its canvas.
        RectTransform rectTransform = GetComponent<RectTransform>();

        switch (preset){
            // Each corner case sets the pivot and both anchors to the same corner, so the area
            // grows inward from it, and offsets it 33 units from both edges.
            case ETCArea.AreaPreset.TopLeft:
                rectTransform.pivot = new Vector2(0, 1);
                rectTransform.anchorMin = new Vector2(0, 1);
                rectTransform.anchorMax = new Vector2(0, 1);
                rectTransform.anchoredPosition = new Vector2(33, -33);
                // Size is half the screen minus 50 per axis; on a 1920x1080 screen that is 910 by
                // 490.
                rectTransform.sizeDelta = new Vector2(Screen.width/2 - 50, Screen.height/2 - 50);
                break;

            case ETCArea.AreaPreset.TopRight:
                rectTransform.pivot = new Vector2(1, 1);
                rectTransform.anchorMin = new Vector2(1, 1);
                rectTransform.anchorMax = new Vector2(1, 1);
                rectTransform.anchoredPosition = new Vector2(-33, -33);
                rectTransform.sizeDelta = new Vector2(Screen.width/2 - 50, Screen.height/2 - 50);
        	    break;

            case ETCArea.AreaPreset.BottomLeft:
        	    rectTransform.pivot = new Vector2(0, 0);
                rectTransform.anchorMin = new Vector2(0, 0);
                rectTransform.anchorMax = new Vector2(0, 0);
                rectTransform.anchoredPosition = new Vector2(33, 33);
                rectTransform.sizeDelta = new Vector2(Screen.width/2 - 50, Screen.height/2 - 50);
                break;

            case ETCArea.AreaPreset.BottomRight:
        	    rectTransform.pivot = new Vector2(1, 0);
                rectTransform.anchorMin = new Vector2(1, 0);
                rectTransform.anchorMax = new Vector2(1, 0);
                rectTransform.anchoredPosition = new Vector2(-33, 33);
                rectTransform.sizeDelta = new Vector2(Screen.width/2 - 50, Screen.height/2 - 50);
                break;
        }
    }
}
