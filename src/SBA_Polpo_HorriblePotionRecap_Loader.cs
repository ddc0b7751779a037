/// <summary>
/// Keeps Polpo in the abyss. While AA3_FindRecipeHorriblePotion is incomplete, clicking him plays
/// the trinket-use dialog. Once that quest is completed his behaviour is cleared. From act 4 on he
/// is ready for his act 4 loader.
/// </summary>
public class SBA_Polpo_HorriblePotionRecap_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Polpo_StartAct4_Loader"; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.AA3_FindRecipeHorriblePotion); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters parameters =this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.AA3_PolpoUseIconTrinketThree;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}	
}
