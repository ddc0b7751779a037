/*
 * Keeps Napea at the Curon elixir spawn and offers the LifeElixir hand-over until the elixir is in
 * the backpack or BA1_CureSpeurneusAndDragon is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_LifeElixir_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // It turns inactive as soon as either the quest is complete or the elixir is held.
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon) &&
            !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LifeElixir); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Never reports ready, so no next loader is set.
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA5_NapeaLevenselixerDone : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Napea_LifeElixir" : string.Empty;
        // This condition is the exact negation of ActiveInStory: the icon is a QuestTarget only
        // while the hand-over is still possible, and Inactive otherwise.
        Actor.State.CurrentQuestStatus = (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LifeElixir) ||
                                GameController.Story.QuestMan.IsCompleted(QuestId.BA1_CureSpeurneusAndDragon))
                               ? QuestNavInfo.QuestIconType.Inactive : QuestNavInfo.QuestIconType.QuestTarget;
        Actor.State.SpawnPoint = "NapeaElixirSpawn";
    }

    public override void SetNextStoryState()
    {
    }
}
