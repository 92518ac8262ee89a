/*
 * Serializable animation settings: FloatData holds a toggle, a method index, a curve, a multiplier
 * and start and end values; Vector3Data groups one FloatData for all axes and one per axis;
 * RotateData holds a toggle and a multiplier.
 */
using UnityEngine;
using System;

namespace TalraTia.Tech.EasedAnimations {
    [Serializable]
    public class FloatData
    {
        public bool toggle = false;
        public int methodChoice = 0;
        public AnimationCurve curve = new AnimationCurve();
        public float multiplier = 1;
        public float startValue = 0;
        public float endValue = 1;
    }

    [Serializable]
    public class Vector3Data
    {
        public bool toggle = false;
        /// <summary>
        /// Each field initializer creates its own FloatData, so new instances do not share nested
        /// settings.
        /// </summary>
        public FloatData xyzData = new FloatData();
        public FloatData xData = new FloatData();
        public FloatData yData = new FloatData();
        public FloatData zData = new FloatData();
    }

    [Serializable]
    public class RotateData
    {
        public bool toggle = false;
        public float multiplier = 1;
    }
}
