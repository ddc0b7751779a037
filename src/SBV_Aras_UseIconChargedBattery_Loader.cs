/// <summary>
/// Aras accepts the opgeladen batterij en maakt de missiestenen opgeladen
/// </summary>
public class SBV_Aras_UseIconChargedBattery_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader implementation

	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// The behaviour completes a condition of this quest; the loader moves on only once
			// QuestMan reports the whole quest completed.
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixInventionAras);
		}
	}

	public override void SetActiveStoryState ()
	{
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "ArasSpawn";

        Actor.State.CurrentDialog = DialogNames.VA5_ArasUseIconBatterijenEnMissieOpladen;
		// Names the behaviour class SBV_Aras_UseIconChargedBattery, which starts the dialog set
		// just above on click.
		Actor.State.CurrentBehaviour = "SBV_Aras_UseIconChargedBattery";
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = "SBV_Aras_AskForJerrycan_Loader";
        // Saves the loader switch so the jerrycan step survives a reload.
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}

	#endregion
}
