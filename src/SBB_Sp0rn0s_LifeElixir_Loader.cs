/*
 * Places the actor in the KosmonOfficeSceneName scene with the elixir dialog. While the act is at
 * most 5 and the cure quest is open, it uses the sick spawn and the LifeElixir behaviour;
 * otherwise it uses the cured spawn with no behaviour. The quest icon shows Completed only while
 * active and while a LifeElixir is carried. It never reports ready for a next behaviour.
 */
using Lornevel.Story;

public class SBB_Sp0rn0s_LifeElixir_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.CurrentAct <= 5 
            && !GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon);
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
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentDialog = DialogNames.BA5_SpeurneusUseIconLevenselixer;
        Actor.State.SpawnPoint = ActiveInStory ? "SpeurneusSickSpawn" : "SpeurneusCuredSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? typeof(SBB_Sp0rn0s_LifeElixir).Name : string.Empty;
        Actor.State.CurrentQuestStatus = ActiveInStory && GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LifeElixir) ? QuestNavInfo.QuestIconType.Completed : QuestNavInfo.QuestIconType.Inactive;
    }

    public override void SetNextStoryState()
    {
    }
}
