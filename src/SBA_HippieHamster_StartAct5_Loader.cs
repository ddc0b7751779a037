/// <summary>
/// Places Hippie Hamster at the bar on Cosmic Mountain. Only while the baby dragon rescue quest is
/// assigned and not yet completed does he get a highlighted testimony dialog, and the highlight is
/// dropped when the dialog runs. Before that and after it he has no behaviour. Readiness is always
/// false.
/// </summary>
public class SBA_HippieHamster_StartAct5_Loader : StoryBehaviourLoader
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
        this.Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		
		if (this.ActiveInStory)
		{
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_HippieHamsterTestifies;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
		}
		else
		{
		    this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
