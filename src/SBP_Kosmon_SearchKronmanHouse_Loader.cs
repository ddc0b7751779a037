/*
 * Keeps Kosmon at the Cyrimex school in act 3 with a click dialog that assigns
 * PA3_SearchKronmanHouse, until DesignTimeTravelMachine is in the backpack.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_SearchKronmanHouse_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignTimeTravelMachine);

    protected override string NextStoryStateLoader => "SBP_Kosmon_FoundDesignTimeMachine_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "KosmonSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The highlight shows only while the quest is unassigned, so a rebuilt state after the
        // dialog starts without highlight.
        parameters.HighlightOnStart = !GameController.Story.QuestMan.IsAssigned(QuestId.PA3_SearchKronmanHouse);
        parameters.OnClickDialog = DialogNames.PA3_KosmonGivesQuestSearchKronmanHouse;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_SearchKronmanHouse);
        parameters.DisableHighlightOnDialog = true;
    }
}
