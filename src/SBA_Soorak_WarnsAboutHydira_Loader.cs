/*
 * Places Soorak at the singing spawn in the ice world. While AA4_FindLyricsForSelma is not
 * completed, a highlighted click plays the Hydira warning, completes the Lyrics condition and
 * evaluates with ForceLoader.
 */
using Lornevel.Story;

public class SBA_Soorak_WarnsAboutHydira_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Soorak_StartAct5_Loader);
    /// <summary>
    /// The comparison is &gt;= so that act 5 and any later act both move the chain to
    /// SBA_Soorak_StartAct5_Loader.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA4_FindLyricsForSelma);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SoorakIceSculptureCaveSingingSpawn";
        if(ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            parameters.OnClickDialog = DialogNames.AA4_SoorakWarnsAboutHydira;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;        
            parameters.ActionsOnDialog.SetConditionsToComplete(QuestId.AA4_FindLyricsForSelma, QuestConditions.AA4_FindLyricsForSelma.Lyrics);
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            // Once the lyrics quest is completed, Soorak stays at the spawn with no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
