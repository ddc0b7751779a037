/*
 * Places MadameQ at QWorkSpawn in her office. Her no-recipe dialog and behaviour are active only
 * in a specific window. It hands over to the CareForDragon loader once the act passes 2.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_MadameQ_NoRecipe_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // True while BA1_CureSpeurneusAndDragon is active and the backpack does not yet contain
        // the LifeElixirRecipe actor. HapHamster's pie mission adds that recipe, which turns this
        // false.
        get { return GameController.Story.QuestMan.IsActive(QuestId.BA1_CureSpeurneusAndDragon) &&
            !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LifeElixirRecipe); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        // Both branches use the same spawn point and differ only in dialog and behaviour.
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "QWorkSpawn";
            Actor.State.CurrentDialog = DialogNames.BA1_MQRecept;
            Actor.State.CurrentBehaviour = "SBB_MadameQ_NoRecipe";
        }
        else
        {
            //this loader is basically also responsible for spawning MadameQ back in the office
            Actor.State.SpawnPoint = "QWorkSpawn";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_MadameQ_CareForDragon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
