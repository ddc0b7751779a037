/// <summary>
/// Loader for the bee's blue-entrance stage in the Act 5 scene, set as next loader by the
/// purple-entrance loader. While that quest is unfinished it spawns at QBeeSpawn3 with the blue
/// behaviour and mission dialog; afterwards at QBeeSpawn4 with neither. It is never ready to
/// advance.
/// </summary>
public class SBD_QBee_OpenBlueEntrance_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenBlueEntrance); } }
	public override bool IsReadyForNextBehaviour { get { return false; } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "QBeeSpawn3";
			Actor.State.CurrentBehaviour = "SBD_QBee_OpenBlueEntrance";
			Actor.State.CurrentDialog = DialogNames.DA5_OpperbijnaatjeGeeftMissieBlauw;
		}
		else
		{
			Actor.State.SpawnPoint = "QBeeSpawn4";
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.CurrentDialog = string.Empty;
		}
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = string.Empty;
		
		new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}
}
