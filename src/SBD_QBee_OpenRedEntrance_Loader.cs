/// <summary>
/// Loader for the bee's first, red-entrance stage: it spawns the bee at QBeeSpawn1 in the Act 5
/// scene with the red behaviour and mission dialog, stays active until that quest is completed and
/// is ready once it is. SetNextStoryState hands over to the purple-entrance loader and saves.
/// </summary>
public class SBD_QBee_OpenRedEntrance_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenRedEntrance); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenRedEntrance); } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "QBeeSpawn1";
		Actor.State.CurrentBehaviour = "SBD_QBee_OpenRedEntrance";
		Actor.State.CurrentDialog = DialogNames.DA5_OpperbijnaatjeGeeftMissieRood;		
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = "SBD_QBee_OpenPurpleEntrance_Loader";
		
		new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}
}
