/*
 * Keeps the actor at SpeurneusSpawn in the classroom repeating QA3_SpeurneusGeeftMissieDroedelbad
 * until QA3_MakeDroedelbath is completed, then stores the solution-request loader. Because
 * ActiveInStory is always true, the inactive branch is never taken.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Sp0rn0s_MakeDroedelbath_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory
        => true;

    public override bool IsReadyForNextBehaviour
        => GameController.Story.QuestMan.IsCompleted(QuestId.QA3_MakeDroedelbath);

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_SpeurneusGeeftMissieDroedelbad;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Sp0rn0s_RequestSolution_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
