/*
 * Maps portrait entries to speaker-name/texture lookups, building a fresh dictionary from the
 * serialized array on each property read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

public class DialogPortraitContainer : MonoBehaviour
{
    public DialogPortraitItem[] portraits;

    public Dictionary<string, Texture2D> AsDictionary
    {
        get
        {
            // ToDictionary throws when two entries share a speakerName.
            return portraits.ToDictionary(i => i.speakerName, i => i.picture);
        }
    }
}


[System.Serializable]
public class DialogPortraitItem
{
    public string speakerName;
    public Texture2D picture;
}
