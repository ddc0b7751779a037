/*
 * Places the actor at the entrance-origin spawn in Jismondi, highlighted, with a click opening the
 * PA5_SpybondGivesQuestFindFireKey dialog.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Spybond_KickstartedPlanet_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.PA5_SayGoodbye); } }

    protected override string NextStoryStateLoader { get { return "SBP_Spybond_AllDone_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "SpybondEntranceOriginSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA5_SpybondGivesQuestFindFireKey;
        parameters.HighlightOnStart = true;
        // These dialog actions assign PA5_SayGoodbye, which is the quest IsReadyForNextBehaviour
        // checks, and give the FireKey. With ForceLoader applied on the dialog, that one
        // conversation is what lets SBP_Spybond_AllDone_Loader follow.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA5_SayGoodbye);
        parameters.ActionsOnDialog.AddItemToGive(ActorId.FireKey);
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
