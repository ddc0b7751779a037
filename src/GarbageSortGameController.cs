/*
 * Garbage-sorting variant of the falling-object game. It registers its garbage types as the
 * falling object types and does not spawn items at the spawn point. Instead it hands each prepared
 * item to the next arm in turn, which grabs it and later drops it into play.
 */
using System.Collections.Generic;
using UnityEngine;

public class GarbageSortGameController : BaseFallingObjectGameController
{
    public List<GarbageTypeData> garbageTypes;

    public List<GarbageGameArm> arms;

    private int _currentUsedArm;

    protected void Awake()
    {
        // garbageTypes must be assigned before Awake; each entry is copied into the base-typed
        // list.
        FallingObjectTypes = new List<BaseFallingObjectTypeData>(garbageTypes.Count);

        for (var i = 0; i < garbageTypes.Count; i++)
        {
            FallingObjectTypes.Add(garbageTypes[i]);
        }
    }

    protected override float GetHeightForDifficulty(SnotSorterDifficulty difficulty)
    {
        switch (difficulty)
        {
            case SnotSorterDifficulty.Easy:
                return -1f;
            case SnotSorterDifficulty.Medium:
                return -153f;
            case SnotSorterDifficulty.Hard:
                return -67f;
            default:
                Debug.LogErrorFormat("No height for difficulty {0}", difficulty);
                return 0f;
        }
    }

    protected override void OnPrepareFallingObject(BaseFallingObjectBehaviour booger)
    {
        // Round-robin over the arms: with 3 arms and _currentUsedArm 2, the next value is (2 + 1)
        // % 3 = 0.
        _currentUsedArm = (_currentUsedArm + 1) % arms.Count;

        // Kinematic, so gravity and forces do not move the item while it hangs from the arm.
        booger.GetComponent<Rigidbody2D>().isKinematic = true;

        // grab booger with arm
        arms[_currentUsedArm].Grab(booger as GarbageBehaviour);
    }

    public override void BringFallingObjectToPlayingField()
    {
        // Acts only when an item is waiting, dropping it with the currently selected arm before
        // PrepareNextFallingObject moves on.
        if (NextBooger != null)
        {
            arms[_currentUsedArm].Drop();

            PrepareNextFallingObject();
        }
    }
}
