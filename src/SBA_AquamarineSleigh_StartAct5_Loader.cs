/*
 * Decides whether the aquamarine sleigh appears in the Cave of Hydira. It is placed there with its
 * act-five behaviour only after the new-song quest is completed and before the find-aquamarines
 * quest is. In every other case its scene, spawn point and behaviour are cleared. A
 * quest-completed listener runs the loader check again when the new-song quest finishes.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_AquamarineSleigh_StartAct5_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA5_NewSongForHydira) && 
				!StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA2_FindAquamarines);
		}
	}
	
	/// <summary>
	/// Always false, and this class names no NextStoryStateLoader, so this loader never reports
	/// readiness to move on.
	/// </summary>
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}
	
	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
        {
            this.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
            this.Actor.State.SpawnPoint = "AquamarineSleighSpawn";
            this.Actor.State.CurrentBehaviour = "SBA_AquamarineSleigh_StartAct5";
        }
        else
        {
            // Empty scene, spawn point and behaviour are the hidden state. It is used both before
            // the new-song quest and after the aquamarines quest.
            this.Actor.State.CurrentScene = string.Empty;
            this.Actor.State.SpawnPoint = string.Empty;
            this.Actor.State.CurrentBehaviour = string.Empty;
        }
	}
	
	private void Awake() 
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	private void OnDestroy() 
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	private void OnQuestCompleted(QuestMessageArgs args) 
	{
		// Only the new-song quest triggers a check here; completing FindAquamarines does not
		// trigger one from this handler.
		if (args.quest.Id == (int)QuestId.AA5_NewSongForHydira)
		{
			this.Actor.ForceLoaderCheck();
		}
	}
}
