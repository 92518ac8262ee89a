/*
 * Formats arrays and dictionaries as comma-separated text for debug output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Ignore Spelling: Utils

public static class DebugUtils
{
    /// <summary>
    /// Null elements become null strings, which string.Join writes as empty.
    /// </summary>
    public static string ToString(System.Array array) => string.Join(", ", array.Cast<object>().Select(o => o?.ToString()));
    public static string ToString<TKey, TValue>(Dictionary<TKey, TValue> dict)
    {
        return string.Join(", ", dict.Select(kvp => kvp.ToString()));
    }
}
