/*
 * Sets up Monocle's stonefish-antidote step in Kosmon's office. Until AA1_GetAntidoteStonefish is
 * completed, he runs DSB_Monocle_NoElectronicsCharger with a click dialog and an item dialog for
 * the antidote. Afterwards his behaviour name is cleared. Readiness for the bring-MQ loader is
 * AA1_BringMQ being assigned.
 */
using Lornevel.Story;
public class SBA_Monocle_GetAntidote_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_BringMQ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "MonocleDirecteursbureauIdleSpawn";

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA1_MonocleOnClickAntidoteStonefish;
            behaviourParams.UseIconItem = ActorId.AntidoteStonefish;
            behaviourParams.OnItemDialog = DialogNames.AA1_MonocleUseIconAntidoteStonefish;

            // Using the antidote completes CuredPoison, removes the antidote and assigns
            // AA1_VisitSpeurneus, with ForceLoaderOnItem also set. With the quest completed,
            // ActiveInStory reads false from then on.
            behaviourParams.ActionsOnItem.SetConditionsToComplete(QuestId.AA1_GetAntidoteStonefish, QuestConditions.AA1_GetAntidoteStonefish.CuredPoison);
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.AntidoteStonefish);
            behaviourParams.ActionsOnItem.AddQuestToAssign(QuestId.AA1_VisitSpeurneus);
            behaviourParams.ForceLoaderOnItem = true;

            Actor.State.CurrentBehaviour = "DSB_Monocle_NoElectronicsCharger";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Monocle_BringMQ_Loader"; }
    }
}
