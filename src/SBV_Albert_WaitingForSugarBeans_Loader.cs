/*
 * Has Albert in the lava village accept sugar beans for VA4_DistributeSugarBeans. Handing them
 * over removes the beans, completes Albert's condition and forces a loader check. The loader is
 * active only while that quest is assigned and Albert's condition is still open. It names
 * SBV_Albert_OnParty_Loader as the next loader, and readiness comes from VA5_FillFueltank being
 * complete.
 */
using Lornevel.Story;
using System;

public class SBV_Albert_WaitingForSugarBeans_Loader : StoryBehaviourLoader
{
    private static readonly string Character = QuestConditions.VA4_DistributeSugarBeans.Albert;

    #region Protected methods

    protected override bool ActiveInStory
    {
        get
        {
            var quest = StoryBehaviourLoader.QuestMan.GetQuest(QuestId.VA4_DistributeSugarBeans);
            return quest.Assigned && !quest.HasCompletedCondition(Character);
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBV_Albert_OnParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.VA5_FillFueltank); }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlbertSpawn";

        // Scene and spawn are set before this check, so Albert is still placed in the village when
        // inactive. Only his behaviour is cleared, for example once his beans were delivered.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = String.Empty;
            return;
        }

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.UseIconItem = ActorId.SugarBeans;

        param.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_DistributeSugarBeans, Character);
        param.ActionsOnItem.AddItemToRemove(ActorId.SugarBeans);
        param.OnItemDialog = DialogNames.VA4_AlbertUseIconDoopsuiker;
        param.ForceLoaderOnItem = true;
    }
    #endregion
}
