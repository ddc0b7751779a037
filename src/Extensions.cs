using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lornevel;
using UnityEngine;

/// <summary>
/// Extension methods the game uses on engine and framework types.
/// </summary>
public static class Extensions
{
    /// <summary>
    /// Separator of the fields in the "J strings" that positions and rotations are saved as.
    /// Fields are written and read in the current culture's number format.
    /// </summary>
    private const char JStringSeparator = '*';

    #region GameObject and Transform

    /// <summary>
    /// The direct child with this name (or relative path "a/b"), or null.
    /// </summary>
    public static GameObject FindChild(this GameObject gameObject, string name)
    {
        Transform child = gameObject.transform.Find(name);
        return child != null ? child.gameObject : null;
    }

    /// <summary>
    /// The first object with this name anywhere below the object, searched breadth first, or null.
    /// </summary>
    public static Transform FindChildRecursively(this GameObject gameObject, string name)
    {
        return gameObject.transform.FindChildRecursively(name);
    }

    public static Transform FindChildRecursively(this Transform transform, string name)
    {
        var queue = new Queue<Transform>();
        queue.Enqueue(transform);
        while (queue.Count > 0)
        {
            Transform current = queue.Dequeue();
            foreach (Transform child in current)
            {
                if (child.name == name)
                {
                    return child;
                }
                queue.Enqueue(child);
            }
        }
        return null;
    }

    /// <summary>
    /// The direct children, in order.
    /// </summary>
    public static List<GameObject> GetChildren(this GameObject gameObject)
    {
        var children = new List<GameObject>();
        foreach (Transform child in gameObject.transform)
        {
            children.Add(child.gameObject);
        }
        return children;
    }

    /// <summary>
    /// Every object with this name anywhere below the object.
    /// </summary>
    public static List<GameObject> GetChildrenByName(this GameObject gameObject, string name)
    {
        var found = new List<GameObject>();
        CollectChildrenByName(gameObject.transform, name, found);
        return found;
    }

    private static void CollectChildrenByName(Transform parent, string name, List<GameObject> found)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                found.Add(child.gameObject);
            }
            CollectChildrenByName(child, name, found);
        }
    }

    /// <summary>
    /// The materials of every renderer on the object and below it, inactive ones included.
    /// </summary>
    public static List<Material> GetMaterialsInAllChildren(this GameObject gameObject)
    {
        var materials = new List<Material>();
        foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true))
        {
            materials.AddRange(renderer.materials);
        }
        return materials;
    }

    public static void SetLayerWithChildren(this GameObject gameObject, string layerName)
    {
        gameObject.transform.SetLayerWithChildren(layerName);
    }

    public static void SetLayerWithChildren(this Transform transform, string layerName)
    {
        SetLayerWithChildren(transform, LayerMask.NameToLayer(layerName));
    }

    private static void SetLayerWithChildren(Transform transform, int layer)
    {
        transform.gameObject.layer = layer;
        foreach (Transform child in transform)
        {
            SetLayerWithChildren(child, layer);
        }
    }

    /// <summary>
    /// Puts the transform on its parent's origin, unrotated and unscaled.
    /// </summary>
    public static void ResetLocal(this Transform transform)
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    #endregion

    #region Rendering and animation

    /// <summary>
    /// Whether the renderer's bounds are inside the camera's view frustum.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }

    public static IEnumerable<string> GetClipNames(this Animation animation)
    {
        var names = new List<string>();
        foreach (AnimationState state in animation)
        {
            names.Add(state.name);
        }
        return names;
    }

    /// <summary>
    /// The clip of the first state that is playing, or null.
    /// </summary>
    public static AnimationClip GetCurrentlyPlaying(this Animation animation)
    {
        foreach (AnimationState state in animation)
        {
            if (animation.IsPlaying(state.name))
            {
                return state.clip;
            }
        }
        return null;
    }

    #endregion

    #region Saved values

    /// <summary>
    /// The colour as a JSON object of r, g, b and a, each a string in the current culture.
    /// </summary>
    public static JSONObject ToJSON(this Color color)
    {
        return new JSONObject
        {
            { "r", color.r.ToString() },
            { "g", color.g.ToString() },
            { "b", color.b.ToString() },
            { "a", color.a.ToString() }
        };
    }

    /// <summary>
    /// Reads a colour written by ToJSON. Channels may also be numbers; a missing alpha is 1.
    /// </summary>
    public static Color FromRGBA(this JSONObject obj)
    {
        return new Color(ReadChannel(obj, "r"), ReadChannel(obj, "g"), ReadChannel(obj, "b"),
            obj.ContainsKey("a") ? ReadChannel(obj, "a") : 1f);
    }

    private static float ReadChannel(JSONObject obj, string key)
    {
        JSONValue value = obj.GetValue(key);
        if (value == null)
        {
            return 0f;
        }
        if (value.Type == JSONValueType.Number)
        {
            return (float)value.Number;
        }
        return float.Parse(value.Str);
    }

    /// <summary>
    /// "x*y*z".
    /// </summary>
    public static string ToJString(this Vector3 vector)
    {
        return string.Join(JStringSeparator.ToString(), new[] { vector.x.ToString(), vector.y.ToString(), vector.z.ToString() });
    }

    /// <summary>
    /// "x*y*z*w".
    /// </summary>
    public static string ToJString(this Quaternion quaternion)
    {
        return string.Join(JStringSeparator.ToString(),
            new[] { quaternion.x.ToString(), quaternion.y.ToString(), quaternion.z.ToString(), quaternion.w.ToString() });
    }

    public static Vector3 JStringToV3(this string input)
    {
        float[] fields = ParseJString(input, 3);
        return new Vector3(fields[0], fields[1], fields[2]);
    }

    public static Quaternion JStringToQ(this string input)
    {
        float[] fields = ParseJString(input, 4);
        return new Quaternion(fields[0], fields[1], fields[2], fields[3]);
    }

    private static float[] ParseJString(string input, int count)
    {
        float[] fields = input.Split(JStringSeparator).Select(float.Parse).ToArray();
        if (fields.Length != count)
        {
            throw new FormatException(string.Format("\"{0}\" does not hold {1} values", input, count));
        }
        return fields;
    }

    #endregion

    #region Strings and collections

    /// <summary>
    /// The items' texts joined with ", ".
    /// </summary>
    public static string ItemsToString<T>(this IEnumerable<T> items)
    {
        return items.ItemsToString(", ");
    }

    public static string ItemsToString<T>(this IEnumerable<T> items, string separator)
    {
        return items.ItemsToString(item => item == null ? "null" : item.ToString(), separator);
    }

    public static string ItemsToString<T>(this IEnumerable<T> items, Func<T, string> format, string separator)
    {
        var text = new StringBuilder();
        bool first = true;
        foreach (T item in items)
        {
            if (!first)
            {
                text.Append(separator);
            }
            text.Append(format(item));
            first = false;
        }
        return text.ToString();
    }

    /// <summary>
    /// Replaces the first block that runs from a start character to the next end character, both
    /// included, with the replacement. Text without such a block is returned unchanged.
    /// </summary>
    public static string ReplaceBetween(this string text, char start, char end, string replacement)
    {
        int startIndex = text.IndexOf(start);
        if (startIndex < 0)
        {
            return text;
        }
        int endIndex = text.IndexOf(end, startIndex + 1);
        if (endIndex < 0)
        {
            return text;
        }
        return text.Substring(0, startIndex) + replacement + text.Substring(endIndex + 1);
    }

    /// <summary>
    /// 0 gives "a", 1 gives "b", ... 25 gives "z".
    /// </summary>
    public static string ToLowerCaseLetter(this int index)
    {
        if (index < 0 || index >= 26)
        {
            throw new ArgumentOutOfRangeException("index", index, "a letter index runs from 0 to 25");
        }
        return ((char)('a' + index)).ToString();
    }

    /// <summary>
    /// "a" (or "A") gives 0, "b" gives 1, ... "z" gives 25: the inverse of ToLowerCaseLetter.
    /// </summary>
    public static int ToAlphabetIndex(this string letter)
    {
        if (string.IsNullOrEmpty(letter) || letter.Length != 1 || !char.IsLetter(letter[0]))
        {
            throw new ArgumentException(string.Format("\"{0}\" is not one letter", letter), "letter");
        }
        int index = char.ToLowerInvariant(letter[0]) - 'a';
        if (index < 0 || index >= 26)
        {
            throw new ArgumentException(string.Format("\"{0}\" is not a letter from a to z", letter), "letter");
        }
        return index;
    }

    #endregion
}
