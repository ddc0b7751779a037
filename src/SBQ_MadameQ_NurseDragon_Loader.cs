/*
 * Keeps the actor in the classroom repeating QA3_MQGeeftMissieDraakje while QA3_NurseDragon is not
 * completed. Once it is completed, behaviour and dialog are cleared and she only stands at
 * MadameQSpawn. Readiness is act-based rather than quest-based: act 4 gives false and act 5 gives
 * true, when the AskForBandage loader is stored.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_MadameQ_NurseDragon_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory
        => !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_NurseDragon);

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "MadameQSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_MQGeeftMissieDraakje;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_AskForBandage_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
