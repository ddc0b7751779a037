/*
 * Swaps the actor's default dialog image for a named portrait from the inspector list; an unknown
 * name changes nothing, and the first entry wins on duplicates.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class Portraits
{
    public string name;
    public Texture2D image;
}

[RequireComponent(typeof(ActorInfo))]
public class ActorPortraits : MonoBehaviour
{
    public Portraits[] customPortraits;

    public void SetDialogPortrait(string portraitName)
    {
        Portraits chosenPortrait = customPortraits.FirstOrDefault(c => c.name == portraitName);

        if (chosenPortrait != null)
        {
            gameObject.GetComponent<ActorInfo>().SetDefaultUIImage(chosenPortrait.image);
        }
    }
}
