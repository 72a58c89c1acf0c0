// Stand-in for PlayerPrefsX, array prefs: each array is kept in PlayerPrefs as one string.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        return stored == "" ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }

    public static void SetStringArray(string key, string[] values)
    {
        PlayerPrefs.SetString(key, string.Join("\n", values));
    }
}
