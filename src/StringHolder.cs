/*
 * An asset type holding one serialized array of strings.
 */
using UnityEngine;

public class StringHolder : ScriptableObject {

    public string[] content;

}
