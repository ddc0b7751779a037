/*
 * Stores vectors and arrays in PlayerPrefs as single joined strings. Bool, int and float values
 * are separated by '|', and strings by '\n' or a separator the caller chooses. Setters return
 * false for empty arrays and also when PlayerPrefs throws. Getters split the stored text and parse
 * each part. When the key is missing they return an empty array, or a filled array in the
 * overloads that take a default value and size. A Vector3 is stored as a three-element float
 * array.
 */
using System;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX {
   
    public static bool SetVector3(string key, Vector3 vector) {
        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key) {
        float[] floatArray = GetFloatArray(key);
        // A missing key yields an empty array and so Vector3.zero. A stored array with more than
        // three values uses only the first three.
        if (floatArray.Length < 3) {
            return Vector3.zero;
        }
        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray) {
        // The last element is appended after the loop, so zero elements would index −1; returning
        // early avoids that.
        if (boolArray.Length == 0) {
            return false;
        }
        var sb = new StringBuilder();
        // Puts a separator after every element except the last, so {true, false, true} becomes
        // True|False|True.
        for (int i = 0; i < boolArray.Length - 1; i++) {
            sb.Append(boolArray[i]).Append("|");
        }
        sb.Append(boolArray[boolArray.Length - 1]);
    
        try {
            PlayerPrefs.SetString(key, sb.ToString());
        } catch (Exception) {
            return false;
        }
        return true;
    }

    public static bool[] GetBoolArray(string key) {
        if (PlayerPrefs.HasKey(key)) {
            // Convert.ToBoolean reads back the True/False text written above regardless of case;
            // any other text throws.
            string[] stringArray = PlayerPrefs.GetString(key).Split("|"[0]);
            bool[] toReturn = new bool[stringArray.Length];
            for (int i = 0; i < stringArray.Length; i++) {
                toReturn[i] = Convert.ToBoolean(stringArray[i]);
            }
            return toReturn;
        }
        return new bool[0];
    }

    /// <summary>
    /// When the key is stored, its contents are returned even if their length differs from
    /// defaultSize.
    /// </summary>
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {
        if (PlayerPrefs.HasKey(key)) {
            return GetBoolArray(key);
        }
        var toReturn = new bool[defaultSize];
        for (int i = 0; i < defaultSize; i++) {
            toReturn[i] = defaultValue;
        }
        return toReturn;
    }

    public static bool SetIntArray(string key, params int[] intArray) {
        if (intArray.Length == 0) {
            return false;
        }
        var sb = new StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++) {
            sb.Append(intArray[i]).Append("|");
        }
        sb.Append(intArray[intArray.Length - 1]);
        try {
            PlayerPrefs.SetString(key, sb.ToString());
        } catch (Exception) {
            return false;
        }
        return true;
    }

    public static int[] GetIntArray(string key) {
        if (PlayerPrefs.HasKey(key)) {
            string[] stringArray = PlayerPrefs.GetString(key).Split("|"[0]);
            var toReturn = new int[stringArray.Length];
            for (int i = 0; i < stringArray.Length; i++) {
                // Convert.ToInt32 throws on any part that is not an integer, for example if the
                // key was written as floats.
                toReturn[i] = Convert.ToInt32(stringArray[i]);
            }
            return toReturn;
        }
        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {
        if (PlayerPrefs.HasKey(key)) {
            return GetIntArray(key);
        }
        var toReturn = new int[defaultSize];
        for (int i = 0; i < defaultSize; i++) {
            toReturn[i] = defaultValue;
        }
        return toReturn;
    }

    public static bool SetFloatArray(string key, params float[] floatArray) {
        if (floatArray.Length == 0) {
            return false;
        }
        var sb = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++) {
            sb.Append(floatArray[i]).Append("|");
        }
        sb.Append(floatArray[floatArray.Length - 1]);
        try {
            PlayerPrefs.SetString(key, sb.ToString());
        } catch (Exception) {
            return false;
        }
        return true;
    }

    public static float[] GetFloatArray(string key) {
        if (PlayerPrefs.HasKey(key)) {
            string[] stringArray = PlayerPrefs.GetString(key).Split("|"[0]);
            var toReturn = new float[stringArray.Length];
            for (int i = 0; i < stringArray.Length; i++) {
                toReturn[i] = Convert.ToSingle(stringArray[i]);
            }
            return toReturn;
        }
        return new float[0];
    }

    /// <summary>
    /// A negative defaultSize makes the array allocation below throw.
    /// </summary>
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) {
        if (PlayerPrefs.HasKey(key)) {
            return GetFloatArray(key);
        }
        var toReturn = new float[defaultSize];
        for (int i = 0; i < defaultSize; i++) {
            toReturn[i] = defaultValue;
        }
        return toReturn;
    }

    public static bool SetStringArray(string key, char separator, params string[] stringArray) {
        if (stringArray.Length == 0) {
            return false;
        }
        try {
            // Strings are joined as they are, so an element that contains the separator comes back
            // as extra elements when read.
            PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray));
        } catch (Exception) {
            return false;
        }
        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray) {
        // Joins with newline; the getters without a separator argument split on the same
        // character.
        if (!SetStringArray(key, '\n', stringArray)) {
            return false;
        }
        return true;
    }

    public static string[] GetStringArray(string key, char separator) {
        if (PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        return new string[0];
    }

    public static string[] GetStringArray(string key) {
        if (PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key).Split('\n');
        }
        return new string[0];
    }

    /// <summary>
    /// Example: with the key missing and defaultSize 3, returns three copies of defaultValue.
    /// </summary>
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize) {
        if (PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        var toReturn = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++) {
            toReturn[i] = defaultValue;
        }
        return toReturn;
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize) {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
