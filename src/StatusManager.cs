/*
 * Keeps the auction's named flags in a static dictionary; a key never set reads as false, and
 * setting a key again overwrites it.
 */
using System.Collections.Generic;

/// <summary>
/// The auction's flags, in memory.
/// </summary>
public class StatusManager
{
    static Dictionary<string, bool> flags = new Dictionary<string, bool>();

    public static void SetBool(string key, bool value)
    {
        flags[key] = value;
    }

    public static bool GetBool(string key)
    {
        bool value;
        return flags.TryGetValue(key, out value) && value;
    }
}
