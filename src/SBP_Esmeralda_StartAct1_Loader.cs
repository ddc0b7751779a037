/*
 * Act one start for Esmeralda: an empty scene and spawn keep her off stage with no behaviour until
 * the find-Sara quest is completed.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Esmeralda_StartAct1_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Esmeralda_InDesert_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA1_FindSara);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
