/// <summary>
/// Places the dog at its Port Aquas idle spawn. Until AA3_ExecuteActionPlanCalypsoBar is completed,
/// a click opens the AA3_QAnimalsWantCleanliness dialog; after completion the behaviour is cleared.
/// From act 4 on, it reports ready for SBA_QAnimal_StartAct4_Loader.
/// </summary>
public class SBA_QDog_WantsCleanliness_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_QAnimal_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar); } }
    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.AA3_QAnimalsWantCleanliness;
            // The highlight shows only until that dialog has been finished once, so later loads
            // start without it.
            behaviourParam.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_QAnimalsWantCleanliness);
            behaviourParam.DisableHighlightOnDialog = true;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
