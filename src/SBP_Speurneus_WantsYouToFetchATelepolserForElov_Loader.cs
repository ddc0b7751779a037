/*
 * While the telepolser quest is unassigned, places Speurneus at the shrine gate spawn in Jangwa
 * with a highlighted click dialog that assigns that quest. After the dialog he is evaluated with
 * ForceLoader. Once the quest is assigned, his scene, spawn and behaviour are all cleared. The
 * hand-off to the act 3 loader waits until the story act is above 2.
 */
using Lornevel;
using Lornevel.Story;
using System;

public class SBP_Speurneus_WantsYouToFetchATelepolserForElov_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Speurneus_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.PA2_GetTelepolserForElov); }
    }

    public override void SetActiveStoryState()
    {
        // Unlike the other loaders here, the scene and spawn are set only when active.
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
            Actor.State.SpawnPoint = "SpeurneusShrineGateSpawn";
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA2_SpeurneusGivesQuestGetTelepolserForElov;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA2_GetTelepolserForElov);
            // Set together with ForceLoader evaluation on the dialog, so a forced loader pass
            // after the dialog can move the actor.
            parameters.TeleportOnForceLoader = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.HighlightOnStart = true;
        }
        else
        {
            // Clearing the scene as well as the spawn leaves the actor assigned to no scene once
            // the quest is given.
            Actor.State.CurrentScene = String.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
        }
    }
}
