/*
 * Holds inspector-assigned story text assets, spawn and map names, dialog assets and initial sale
 * items, and has no behaviour of its own.
 */
using UnityEngine;

public class StoryData : MonoBehaviour{
    public TextAsset initialSetup;
    public TextAsset actorInstanceDeclarations;
    public string worldDoorSpawn;
    public string lornevelMap;
    public TextAsset[] dialogs;
    public ItemsForSale[] initialSaleItems;
}
