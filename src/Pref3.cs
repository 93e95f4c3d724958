using UnityEngine;

/// <summary>
/// The save store: every saved value of the game goes through here onto PlayerPrefs. A missing key
/// reads as the default given. Values set are kept in memory until Flush writes them to disk.
/// </summary>
public static class Pref3
{
    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Stored as an int: 1 for true, 0 for false.
    /// </summary>
    public static bool GetBool(string key, bool defaultValue = false)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static float GetFloat(string key, float defaultValue = 0)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    /// <summary>
    /// PlayerPrefs holds no 64-bit numbers, so a long is stored as its decimal string. A value that
    /// does not parse reads as the default.
    /// </summary>
    public static long GetLong(string key, long defaultValue = 0)
    {
        long value;
        if (long.TryParse(PlayerPrefs.GetString(key, ""), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Forgets every saved value and writes the empty save at once: its caller (Startup.DeleteAll)
    /// quits right after.
    /// </summary>
    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes the values set so far to disk.
    /// </summary>
    public static void Flush()
    {
        PlayerPrefs.Save();
    }
}
