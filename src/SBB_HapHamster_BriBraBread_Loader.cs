/// <summary>
/// Places the hamster in the refectory and picks between a talking setup and a cooking setup from
/// quest, dialog and recipe-actor state. IsReadyForNextBehaviour turns true after act four, and
/// SetNextStoryState names the honey pie loader and saves the actor state.
/// </summary>
public class SBB_HapHamster_BriBraBread_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // True only while the ostrich egg quest is assigned, the ostrich bread use-icon dialog
            // is unfinished and the bread recipe actor's allingredientscollected flag is false.
            // The actor found by FindActorByObjectId is dereferenced, so it must exist.
            return ((
                GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OstrichFoamEgg)
                && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_StruisvogelsUseIconBribraBrood)
                && !GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.RecipeBriBraBread).State.GetBool("allingredientscollected")
            ));
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > StoryStates.Act4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
            Actor.State.CurrentDialog = DialogNames.BA4_HapHamsterBribraBrood;
            Actor.State.CurrentBehaviour = nameof(SBB_HapHamster_BriBraBread);
        }
        else
        {
            // Outside that window the actor stays in the same scene but moves to the cooking
            // spawn, with no dialog and no behaviour.
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBB_HapHamster_HoneyPie_Loader);
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
