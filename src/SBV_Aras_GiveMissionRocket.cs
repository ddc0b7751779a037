/*
 * Two loaders for Aras after he is freed. The first becomes active once VA3_FreeAras completes and
 * places him outside the rocket with a highlighted dialog that assigns VA3_FreeRocket. When that
 * quest is assigned, it hands over to the waiting loader. The second, while VA3_FreeRocket is
 * active, picks his click dialog from the spaceship actor's balloon and vlamboo progress, and
 * names the make-fuel loader as its successor from act 5.
 */
using Lornevel.Story;

public class SBV_Aras_GiveMissionRocket_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeAras);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_FreeRocket);
        }
    }

    public override void SetActiveStoryState()
    {
        // Before VA3_FreeAras completes, the scene is emptied so Aras is placed nowhere, yet the
        // dialog parameters below are still applied.
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.VernieCrashSite : string.Empty;
        Actor.State.SpawnPoint = "ArasOutsideRocket";

        DefaultStoryBehaviourParameters bp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        bp.OnClickDialog = DialogNames.VA3_ArasGeeftMissieRaket;
        bp.HighlightOnStart = true;
        bp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        bp.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_FreeRocket);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Aras_WaitingForFreedRocket_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}

public class SBV_Aras_WaitingForFreedRocket_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The successor is given through this override rather than through a SetNextStoryState like
    /// the other loaders here.
    /// </summary>
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBV_Aras_GiveMissionMakeFuel_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.VA3_FreeRocket);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // The >= 5 test means the hand-over is ready from act 5 onward.
            return GameController.Story.CurrentAct >= 5;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "ArasOutsideRocket";

        // Once VA3_FreeRocket is no longer active, the else branch clears the behaviour but keeps
        // Aras at the crash site spawn.
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters bp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            // This reads the spaceship actor's state so that Aras's dialog follows its balloon and
            // vlamboo stages.
            ActorState spaceshipState = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ArasSpaceship).State;
            
            // If not all balloons are placed, the mission dialog repeats. If the balloons are
            // placed but the vlamboo count is not five, the bamboo feedback plays. If both are
            // done, the enough-bamboo dialog plays.
            bp.OnClickDialog = SBV_ArasSpaceship_Balloon.AreAllBalloonsPlaced(spaceshipState) ?
                (SBV_ArasSpaceship_Vlamboo.AreAllVlamboosPlaced(spaceshipState) ?
                    DialogNames.VA3_ArasGenoegBamboe : DialogNames.VA3_ArasFeedbackBamboestok) :
                DialogNames.VA3_ArasGeeftMissieRaket;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
