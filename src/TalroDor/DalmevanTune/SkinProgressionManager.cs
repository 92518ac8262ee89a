using TalraTia.Tech.Items;

namespace TalroDor.DalmevanTune
{
    public static class SkinProgressionManager
    {
        /// <summary>
        /// Public key string; changing it stops matching values already saved under it.
        /// </summary>
        public const string SkinProgressionSave = "DalmevanSkinProgressionSave";
        public const int StepsNeeded = 10;

        public static float ProgressPercent
        {
            get {
                float a;
                a = default(float);
                return a;
            }
        }

        /// <summary>
        /// Private, so only this class can change the step count.
        /// </summary>
        private static int _progress
        {
            get {
                int a;
                a = default(int);
                return a;
            }
            set {
            }
        }

        public static void DoProgress()
        {
        }

        public static Skin GetNextSkin()
        {
            return null;
        }
    }
}
