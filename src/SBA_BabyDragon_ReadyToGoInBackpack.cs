/*
 * Default story behaviour that re-initialises its actor in AfterDialogActions, the hook it
 * overrides for after a dialog.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_BabyDragon_ReadyToGoInBackpack : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        Actor.ForceInitialize();
    }
}
