/*
 * Puts Kosmon at the Planetapie door in the corridor. He is highlighted until his dialog starts,
 * and that dialog's actions assign the find-Sara and find-Spybond quests.
 */
using Lornevel.Story;

public class SBP_Kosmon_AtGatePlanetapie_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Kosmon_AtCrashSite_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_FindSara);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "KosmonAtPlanetapieDoor";
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA1_KosmonGivesQuestFindSaraAndSpybond;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Assigning find-Sara here also makes IsReadyForNextBehaviour true, so this dialog is what
        // lets Kosmon advance.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA1_FindSara);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA1_FindSpybond);
    }
}
