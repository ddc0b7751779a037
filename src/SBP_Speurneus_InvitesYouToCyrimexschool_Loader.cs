/*
 * Places the actor at the shrine-gate spawn in Jangwa, highlighted and marked as a quest giver,
 * with a click opening the PA5_SpeurneusInvitesYouToCyrimexschool dialog. Finishing that dialog
 * makes the loader ready, and ForceLoader is applied on the dialog. SetNextStoryState clears the
 * quest-giver icon and then calls the base handoff.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Speurneus_InvitesYouToCyrimexschool_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool); } }
    protected override string NextStoryStateLoader { get { return "SBP_Speurneus_EndParty_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SpeurneusShrineGateSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        parameters.HighlightOnStart = true;
        parameters.OnClickDialog = DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool;
        parameters.DisableHighlightOnDialog = true;
        parameters.TeleportOnForceLoader = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
    }

    public override void SetNextStoryState()
    {
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        // The icon is set to Inactive before the base handoff runs.
        base.SetNextStoryState();
    }
}
