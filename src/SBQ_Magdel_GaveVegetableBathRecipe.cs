/*
 * Loader for Magdel after she gave the recipe, reached by this class name from
 * SBQ_Magdel_VegetableBathRecipe_Loader. While the vegetable bath quest is active she stands at
 * her spawn with an unhighlighted recipe dialog; otherwise her behaviour is cleared. It is ready
 * once QA1_FixRacket is completed, then the dining room loader follows.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Magdel_GaveVegetableBathRecipe : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive(QuestId.QA4_MakeVegetableBath); } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "MagdelSpawn";

        if(!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = false;

        p.OnClickDialog = DialogNames.QA4_MagdelGroentebadje;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
