/*
 * Two texture quality levels: full or half resolution.
 */
using UnityEngine;

public enum  TextureGlobalQuality
{
    FULL_RESOLUTION,
    HALF_RESOLUTION
}
