using System.Collections.Generic;
using System.Linq;

namespace TalroDor.Internal.Settings
{
    /// <summary>
    /// Lists of weights, such as the chances of each level colour.
    /// </summary>
    public static class ListFloatExtensions
    {
        /// <summary>
        /// The same weights scaled to add up to 1.
        /// </summary>
        public static List<float> Normalize(this List<float> list)
        {
            float sum = list.Sum();
            return list.Select(x => x / sum).ToList();
        }

        public static void Increase(this List<float> list, int index, float amount)
        {
            list[index] += amount;
        }
    }
}
