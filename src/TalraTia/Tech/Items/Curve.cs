/*
 * Serializable curve option with enable and reverse flags, an AnimationCurve and a type index.
 */
using UnityEngine;

namespace TalraTia.Tech.Items {
[System.Serializable]
public class Curve
{

    #region variables
    public bool useCurve = false;
    public bool reversed = false;
    public AnimationCurve curve = new AnimationCurve();
    public int curveTypeIndex = 0;
    #endregion
}
}
