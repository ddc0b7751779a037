/// <summary>
/// Loader for the bee's purple-entrance stage: while that quest is unfinished it spawns the bee at
/// QBeeSpawn2 in the Act 5 scene with the purple behaviour and mission dialog, and it becomes ready
/// once the quest is completed. SetNextStoryState hands over to the blue-entrance loader and saves.
/// </summary>
public class SBD_QBee_OpenPurpleEntrance_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenPurpleEntrance); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenPurpleEntrance); } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "QBeeSpawn2";
		Actor.State.CurrentBehaviour = "SBD_QBee_OpenPurpleEntrance";
		Actor.State.CurrentDialog = DialogNames.DA5_OpperbijnaatjeGeeftMissiePaars;		
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = "SBD_QBee_OpenBlueEntrance_Loader";
		
		new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}
}
