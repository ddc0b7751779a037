/*
 * Places Max at MaxSpawn in Jismondi and, until dialog PA4_MaxUseIconWaterBag has finished, lets
 * the player hand him a water bag. The bear gatekeeper's WentToSleep flag, also signalled through
 * FellAsleepMessage, moves him on to SBP_Max_Sleeping_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Max_WaitingForWater_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Max_Sleeping_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return SBP_BearMassis_Gatekeeper.WentToSleep; }
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MaxUseIconWaterBag);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MaxSpawn";

		// The item dialog set below is the same dialog ActiveInStory tests. Once the water bag has
		// been used, this check is false and the else branch clears the behaviour.
		if(ActiveInStory)
		{
			var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			behaviourParameters.UseIconItem = ActorId.Waterbag;
			behaviourParameters.OnClickDialog = DialogNames.PA4_MaxOnClickWaterBag;
			behaviourParameters.OnItemDialog = DialogNames.PA4_MaxUseIconWaterBag;
			// Using the item both takes the water bag away and completes the Max condition of
			// PA4_DistributeWaterBags.
			behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.Waterbag);
			behaviourParameters.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.Max);
			behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private void Awake()
	{
		Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	private void OnFellAsleep()
	{
		Actor.ForceInitialize();
	}
}
