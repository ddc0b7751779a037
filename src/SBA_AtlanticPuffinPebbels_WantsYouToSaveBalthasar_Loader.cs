/*
 * Moves Pebbels to the ship spawn and, until the save-Balthasar quest is assigned, gives a
 * highlighted click dialog that assigns that quest and then forces a loader evaluation. Once the
 * quest is assigned, the actor has no behaviour; the next loader is chosen when the story reaches
 * act 5.
 */
using Lornevel.Story;

public class SBA_AtlanticPuffinPebbels_WantsYouToSaveBalthasar_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_AtlanticPuffinPebbles_StartAct5_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 5;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA4_SaveBalthasar);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "PebbelsShipOnBeachIdleSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            behaviourParams.OnClickDialog = DialogNames.AA4_PebbelsGivesQuestSaveBalthasar;
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA4_SaveBalthasar);
            // The dialog assigns the quest, so any re-evaluation after it finds ActiveInStory
            // false.
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }

    }
}
