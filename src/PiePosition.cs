/*
 * A serializable data holder that pairs a recipe actor id, stored as an int, with a spawn
 * transform and the objects to hide.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class PiePosition
{
    public int recipe;
    public Transform spawnPosition;
    public GameObject[] objectsToHide;

    public PiePosition(ActorId recipe, Transform spawnPosition, GameObject[] objectsToHide)
    {
        this.recipe = (int)recipe;
        this.spawnPosition = spawnPosition;
        this.objectsToHide = objectsToHide;
    }
}
