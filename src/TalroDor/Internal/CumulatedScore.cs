/*
 * Keeps a running score total as an int under one fixed key, read and written through the
 * singleton instance's GetInt and SetInt; Add reads the stored value, adds to it and writes the
 * sum back, and Get and value both read it afresh.
 */
using UnityEngine;
using TalroDor.Internal;
using TalroDor.Internal.Settings;

namespace TalroDor.Internal
{
    public class CumulatedScore : SOSingleton<CumulatedScore>
    {
        const string BinaryPrefs_CumulatedScore = "BinaryPrefs_CumulatedScore";
        private static int cumulatedScore
        {
            get
            {
                return instance.GetInt(BinaryPrefs_CumulatedScore);
            }
            set
            {
                instance.SetInt(BinaryPrefs_CumulatedScore, value);
            }
        }
        public static int Get()
        {
            return cumulatedScore;
        }

        public override void INIT()
        {


        }

        public static int value { get { return cumulatedScore; } }
        public static void Add(int valueP)
        {
            // A negative argument lowers the total.
            cumulatedScore += valueP;
        }
        public void DOReset()
        {
             
        }
    }
}
