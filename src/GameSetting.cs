/*
 * Thin wrappers over Unity PlayerPrefs. The loaders return a sentinel when the key is absent:
 * int.MinValue, float.NaN or an empty string. A stored value equal to its sentinel therefore
 * cannot be told apart from a missing key.
 */
using UnityEngine;
/// <summary>
/// 用于保存和读取客户端设备设置文件类，
/// 使用PlayerPrefs类，
/// </summary>
class GameSetting
{
    public static void SaveIntData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void SaveFloatData(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static void SaveStringData(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static int LoadIntData(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return int.MinValue;
    }
    public static float LoadFloatData(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        // NaN never equals itself, so callers must test the result with float.IsNaN.
        return float.NaN;
    }
    public static string LoadStringData(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return string.Empty;
    }
}
