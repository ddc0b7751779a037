/*
 * Same stage as SBQ_Magdel_GaveVegetableBathRecipe: an unhighlighted recipe dialog while the
 * vegetable bath quest is active, ready once QA1_FixRacket is completed, then the dining room
 * dancing loader. When inactive it also clears her current dialog and may switch her oneliners.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Magdel_GaveVegetableBathRecipe_Loader : StoryBehaviourLoader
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

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            // Oneliner group 1 is set only once QA1_ResolvePinkFog is completed; otherwise the
            // group is left as it was.
            if(GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog))
            {
                Actor.State.OnelinerGroup = 1;
            }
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
