/*
 * Serializable settings for performance metrics: an on/off flag and a period value.
 */
using System;

namespace CyveBex.Internal.Analytics
{
    [Serializable]
    public class PerformanceMetricsConfig
    {
        public bool active;
        public float period;
    }
}
