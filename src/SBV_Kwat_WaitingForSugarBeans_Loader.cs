/*
 * Loader for Kwat in his tower during the sugar bean round, active while VA4_DistributeSugarBeans
 * is assigned and Kwat's condition is open. While active, using sugar beans plays a dialog,
 * completes that condition, removes the beans and forces a loader check, which flips the loader to
 * inactive. Inactive, Kwat only offers the walkman info dialog on click. It is never ready.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBV_Kwat_WaitingForSugarBeans_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Kwat's condition name in VA4_DistributeSugarBeans, used both for the active check and for
    /// the completion action.
    /// </summary>
    private static readonly string Character = QuestConditions.VA4_DistributeSugarBeans.Kwat;

    protected override bool ActiveInStory
    {
        get
        {
            Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_DistributeSugarBeans);
            return quest.Assigned && !quest.HasCompletedCondition(Character);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTower;
        Actor.State.SpawnPoint = "KwatSpawn";

        // Parameters are applied in both branches, so Kwat always keeps a click dialog.
        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        if (!ActiveInStory)
        {
            behaviourParameters.OnClickDialog = DialogNames.VA3_KwatWalkmanInfo;
        }
        else
        {
            behaviourParameters.UseIconItem = ActorId.SugarBeans;
            behaviourParameters.OnItemDialog = DialogNames.VA4_KwatUseIconDoopsuiker;
            behaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_DistributeSugarBeans, Character);
            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.SugarBeans);
            behaviourParameters.ForceLoaderOnItem = true;
        }
    }

    public override void SetNextStoryState()
    {
    }
}
