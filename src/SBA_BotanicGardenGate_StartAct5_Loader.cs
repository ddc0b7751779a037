/*
 * Chooses between the active and inactive gate behaviours in the Cave of Hydira. The choice
 * depends on the new-song quest and on whether the key is carried. The loader advances to
 * OpenedWithKey once the saved isopenedwithkey flag is set.
 */
using Lornevel.Story;

public class SBA_BotanicGardenGate_StartAct5_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_BotanicGardenGate_OpenedWithKey_Loader";
		}
	}
	
	protected override bool ActiveInStory
	{
		get
		{
			// Both are needed. For example, if the song quest is done but the key is not yet in
			// the backpack, the gate stays on the inactive behaviour.
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA5_NewSongForHydira) && 
				GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KeyBotanicGarden);
		}
	}
	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return this.Actor.State.GetBool("isopenedwithkey");
		}
	}
	
	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		this.Actor.State.SpawnPoint = "BotanicGardenGateSpawn";
		
		if (this.ActiveInStory)
		{
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.UseIconItem = ActorId.KeyBotanicGarden;
			// The key is removed on use, so ActiveInStory turns false afterwards; the
			// isopenedwithkey flag set by the active behaviour is what marks readiness.
			parameters.ActionsOnItem.AddItemToRemove(ActorId.KeyBotanicGarden);
			this.Actor.State.CurrentBehaviour = "SBA_BotanicGardenGate_StartAct5";
		}
		else
		{
			this.Actor.State.CurrentBehaviour = "SBA_BotanicGardenGate_StartAct5Inactive";
		}
	}
}
