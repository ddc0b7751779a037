/*
 * Sets up Madame Q's take-off at the pilot spawn in Kosmon's office. Once the PinCodeTablet is in
 * the backpack, she is highlighted with the take-off dialog and runs SBA_MadameQ_TakeOff. Before
 * that, she runs SB_NoOnelinersBehaviour. The loader is ready for the weigh-anchor loader when the
 * take-off dialog has finished.
 */
using Lornevel;
using Lornevel.Story;
public class SBA_MadameQ_TakeOff_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet);
		}
	}
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_MQTakeOff);
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "MadameQNavigatiaPilotSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_MQTakeOff;
			Actor.State.CurrentBehaviour = "SBA_MadameQ_TakeOff";
		}
		else
		{
			Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
		}
	}
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_MadameQ_WeighAnchor_Loader";
		}
	}
	private void Awake()
	{
		Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, new Callback<ActorMessageArgs>(this.OnItemCollected));
	}
	private void OnDestroy()
	{
		Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, new Callback<ActorMessageArgs>(this.OnItemCollected));
	}
	/// <summary>
	/// Every collected item, not just the tablet, triggers the check, so ActiveInStory decides the
	/// outcome. The listener spans Awake to OnDestroy.
	/// </summary>
	private void OnItemCollected(ActorMessageArgs args)
	{
		base.Actor.ForceLoaderCheck();
	}
}
