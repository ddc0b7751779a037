/*
 * Places the baby dragon at the cage fire spawn on Cosmic Mountain with no behaviour until the
 * rescue quest completes, then names the Free loader as next. A quest-completed listener
 * re-initializes the actor when that quest finishes.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_BabyDragon_StartAct5_Loader : StoryBehaviourLoader
{

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_BabyDragon_Free_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        this.Actor.State.SpawnPoint = "DragonBabyCageFireSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
    }
	
	private void Awake() 
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, CheckLoader);
	}
	private void OnDestroy() 
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, CheckLoader);
	}
	private void CheckLoader(QuestMessageArgs args) 
	{
		// Other completed quests are ignored; only the rescue re-initializes the actor, just as
		// IsReadyForNextBehaviour turns true.
		if(args.quest.Id == (int)QuestId.AA5_RescueBabyDragon)
		{
			this.Actor.ForceInitialize();
		}
	}	

}
