/*
 * Static PlayerPrefs wrappers that store and read int, string and float values by key. Loading a
 * missing key returns the type's default, since no fallback is passed.
 */
using UnityEngine;


public class Data
{
    void Start()
    {
    }

    #region Static functions

    /// <summary>
    /// Values are not flushed here; PlayerPrefs persists them on quit or an explicit Save.
    /// </summary>
    public static void SaveInt(string key, int value)
        {
        PlayerPrefs.SetInt(key, value);
        }

        public static int LoadInt(string key)
        {
        return PlayerPrefs.GetInt(key);
        }

        public static void SaveString(string key, string value)
        {
        PlayerPrefs.SetString(key, value);
        }

        public static string LoadString(string key)
        {
        return PlayerPrefs.GetString(key);
        }


        public static void SaveFloat(string key, float value)
        {
        PlayerPrefs.SetFloat(key, value);
        }

        public static float LoadFloat(string key)
        {
        return PlayerPrefs.GetFloat(key);
        }

    #endregion
}
