/*
 * Sets Napea at the panic spawn in the Curon scene with the gatekeeper dialog and
 * SBB_Napea_Moonstones. That behaviour decides for itself whether she offers the moonstones quest.
 * The dialog and behaviour are set regardless of ActiveInStory. After act 2 the actor hands over
 * to the clean-pathway loader.
 */
using Lornevel.Story;

/// <summary>
/// This SBB_Loader implements Napea's spawn and behaviour for the old script
/// BA11_Mission_Napea.cs
/// </summary>
public class SBB_Napea_Moonstones_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Activity ends when the moonstones quest is completed, but readiness checks the act
            // instead, so in act 2 after completion neither property is true.
            return !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 2;
        }
    }

    public override void SetActiveStoryState()
    {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones))
            Actor.State.OnelinerGroup = 1;

        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.CurrentDialog = DialogNames.BA2_NapeaGateKeeperFunctie;
        Actor.State.CurrentBehaviour = "SBB_Napea_Moonstones";
        Actor.State.SpawnPoint = "NapeaPanic";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_CleanPathway_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
