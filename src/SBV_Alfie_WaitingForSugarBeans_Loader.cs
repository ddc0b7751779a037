/*
 * Has Alfie at the swamp accept sugar beans while VA4_DistributeSugarBeans is assigned; otherwise
 * his behaviour is cleared. The hand-in removes the beans, completes Alfie's condition, assigns
 * VA4_HelpAlfieWand and VA4_CollectWoodTypes, gives ListTypesOfWood and forces a loader check.
 * Readiness only asks whether VA4_HelpAlfieWand is assigned, so that check moves the actor to
 * SBV_Alfie_WaitingOnWands_Loader and its state is saved.
 */
using Lornevel;
using Lornevel.Story;
using System;

public class SBV_Alfie_WaitingForSugarBeans_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_DistributeSugarBeans); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_HelpAlfieWand); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnAlfieWand";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = String.Empty;
            return;
        }

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.UseIconItem = ActorId.SugarBeans;

        param.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_DistributeSugarBeans, QuestConditions.VA4_DistributeSugarBeans.Alfie);
        param.ActionsOnItem.AddItemToRemove(ActorId.SugarBeans);
        // This assignment is what makes IsReadyForNextBehaviour true, so it has to stay among the
        // item actions.
        param.ActionsOnItem.AddQuestToAssign(QuestId.VA4_HelpAlfieWand);
        param.ActionsOnItem.AddQuestToAssign(QuestId.VA4_CollectWoodTypes);
        param.ActionsOnItem.AddItemToGive(ActorId.ListTypesOfWood);



        param.OnItemDialog = DialogNames.VA4_AlfieUseIconDoopsuiker;
        param.ForceLoaderOnItem = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfie_WaitingOnWands_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
