/// <summary>
/// Places Bennie Beaver at the waterfall idle spawn on Cosmic Mountain. Only while the baby dragon
/// rescue quest is assigned and not yet completed does he get a highlighted testimony dialog, and
/// the highlight is dropped when the dialog runs. Before that and after it he has no behaviour.
/// Readiness is always false.
/// </summary>
public class SBA_BennieBeaver_StartAct5_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA5_RescueBabyDragon) && 
				!StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon);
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
        this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        this.Actor.State.SpawnPoint = "BeaverWaterfallIdleSpawn";
		
		if (this.ActiveInStory)
		{
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_BennieBeaverTestifies;
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
		}
		else
		{
		    this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
