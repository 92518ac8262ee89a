/*
 * Static wrappers that forward haptic requests to MMVibrationManager.Haptic, each with a fixed
 * HapticTypes value except Haptic, which takes one. Every method first checks canHaptic, so
 * setting vibrationEnabled to false silences them all at once.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;

namespace TalroDor.Internal
{
    public class HapticHelper
    {
        public static float lastHaptic = -1;
        /// <summary>
        /// Starts true; setting it false makes every method below return without vibrating.
        /// </summary>
        public static bool vibrationEnabled = true;
        public static bool canHaptic
        {
            get
            {
                return vibrationEnabled;
            }
        }
        /// <summary>
        /// Returns the same flag as canHaptic, so both gates open and close together.
        /// </summary>
        public static bool canHapticLONG
        {
            get
            {
                return vibrationEnabled;
            }
        }
        /// <summary>
        /// It is initialised from the constant below. A const is a compile-time value, so
        /// declaration order doesn't matter, and it starts at 0.02.
        /// </summary>
        public static float hapticCap = hapticCapDefault;
        public const float hapticCapDefault = 0.02f;

        public static void Failure()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.Failure);
        }

        /// <summary>
        /// Any HapticTypes value is passed through unchanged, behind the same vibrationEnabled
        /// gate.
        /// </summary>
        public static void Haptic(MoreMountains.NiceVibrations.HapticTypes hapticTypes)
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(hapticTypes);
        }

        public static void HeavyImpact()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
        }


        public static void MediumImpact()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
        }


        public static void LightImpact()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
        }

        public static void Selection()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.Selection);
        }

        public static void Success()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.Success);
        }

        public static void Warning()
        {
            if (!canHaptic)
                return;
            MMVibrationManager.Haptic(HapticTypes.Warning);
        }

    }
}
