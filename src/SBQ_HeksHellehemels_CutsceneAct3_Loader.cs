/// <summary>
/// Witch loader at HeksHellehemelsSpawn in QuestieEdge. While QA3_MakeOlokIsPopper is not
/// completed, she is highlighted and plays the cutscene-start dialog on click; otherwise her
/// behaviour and dialog are cleared. It is ready once the story act is above 3, for example act 4.
/// It then switches to SBQ_HeksHellehemels_ColdcapeMission_Loader and saves.
/// </summary>
public class SBQ_HeksHellehemels_CutsceneAct3_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted( QuestId.QA3_MakeOlokIsPopper ); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 3; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsSpawn";

        if( !ActiveInStory )
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
        p.OnClickDialog = DialogNames.QA3_HeksStartCutsceneDia;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_ColdcapeMission_Loader";
        Lornevel.Story.StateSaveRequest.SaveState( Actor.State );
    }
}
