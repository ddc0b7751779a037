/*
 * While Make Eldur is unassigned, the office screen offers a highlighted dialog that assigns that
 * quest, gives the Eldur blueprint and forces a loader evaluation. After that evaluation
 * ActiveInStory reads false and the behaviour becomes empty. The loader never reports ready, so no
 * next loader is named.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SpybondOfficeScreen_ShowEldurInfo_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.PA3_MakeEldur);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieOfficeSpybond;
        Actor.State.SpawnPoint = "SpybondOfficeScreeenSpawn";

        if (ActiveInStory)
        {
            var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            p.HighlightOnStart = true;
            p.DisableHighlightOnDialog = true;
            p.OnClickDialog = DialogNames.PA3_MQGivesQuestMakeEldur;
            p.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_MakeEldur);
            p.ActionsOnDialog.AddItemToGive(ActorId.BlueprintEldur);
            p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
