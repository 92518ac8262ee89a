// Stand-in for Nice Vibrations (MoreMountains.NiceVibrations): there is no device to vibrate here;
// each haptic asked for is recorded and printed on standard error.
using System;
using System.Collections.Generic;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Selection, Success, Warning, Failure, LightImpact, MediumImpact, HeavyImpact }

    public static class MMVibrationManager
    {
        /// <summary>The haptics asked for, in order.</summary>
        public static readonly List<HapticTypes> Played = new List<HapticTypes>();

        public static void Haptic(HapticTypes type)
        {
            Played.Add(type);
            Console.Error.WriteLine("[Haptic] " + type);
        }
    }
}
