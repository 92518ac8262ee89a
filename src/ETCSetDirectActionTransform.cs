using UnityEngine;

[AddComponentMenu("EasyTouch Controls/Set Direct Action Transform ")]
public class ETCSetDirectActionTransform : MonoBehaviour {
    
    public string axisName1;
    public string axisName2;
    
    void Start(){
        // Get the axis and set if not external
        ETCAxis axis = ETCInput.GetAxis(axisName1);
        // Skipped when the name matches no axis or the axis already has its own transform; each
        // axis is checked on its own.
        if (axis != null && !axis.isOwnedByTransform){
            axis.directTransform = transform; // Link to this transform
            axis.directAction = true; // Set the action to "direct"
        }

        // Get the second axis and set if not external
        ETCAxis axis2 = ETCInput.GetAxis(axisName2);
        if (axis2 != null && !axis2.isOwnedByTransform){
            axis2.directTransform = transform; // Link to this transform
            axis2.directAction = true; // Set the action to "direct"
        }
        
    }
}
