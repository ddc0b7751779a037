/*
 * When AlienRudy's dialog ends, reinitialises the actor if FindDreamSleepers is already assigned;
 * otherwise it only asks for a loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_AlienRudy_StartAct1 : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (GameController.Story.QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers))
            Actor.ForceInitialize();
        else
            Actor.ForceLoaderCheck();
    }
}
