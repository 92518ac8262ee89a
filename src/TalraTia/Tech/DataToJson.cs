/*
 * Two serializable data holders: a record with life points, a name and a power flag, and a wrapper
 * for a three-rank integer array.
 */
using UnityEngine;
using System;

namespace TalraTia.Tech {
    [System.Serializable]
    public class DataToJson
    {
        public int m_LifePoint;
        public string m_Name;
        public bool m_IsPowerActive;
    }

        [System.Serializable]
        public class TwoDimensionArray {
            public int[,,] m_Value;
        }
}
