/// <summary>
/// Base for the three boat-waiting stages. It configures the bucket as both the use-icon item and
/// the item removed on use, and reports ready once the boat actor's stored colour equals the
/// stage's colour.
/// </summary>
public class SBV_ShipHamster_WaitingForBoat_Loader : SBV_ShipHamster_Base_Loader
{
	protected virtual string color { get { return string.Empty; } }
	protected virtual string onClickDialog { get { return string.Empty; } }
	protected virtual string onItemDialog { get { return string.Empty; } }
	protected virtual Lornevel.Story.ActorId bucket { get { return Lornevel.Story.ActorId.None; } }
	protected virtual string behaviour { get { return string.Empty; } }
	protected virtual bool completesQuest { get { return false; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			var actor = GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.ShipHamsterBoat);
			// A missing boat actor means not ready rather than an exception.
			if (actor == null)
				return false;

			var actorColor = actor.State.GetString("color");

			return actorColor == color;
		}
	}

	public override void SetActiveStoryState()
	{
		base.SetActiveStoryState();

		var behaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

		behaviourParameters.UseIconItem = bucket;
		behaviourParameters.OnClickDialog = onClickDialog;
		behaviourParameters.OnItemDialog = onItemDialog;
		behaviourParameters.ActionsOnItem.AddItemToRemove(bucket);

		// Only a stage with completesQuest set, and only while the paint quest is still open,
		// completes its Painted condition; later loops skip this.
		if (completesQuest && !QuestMan.IsCompleted(QuestId.VA2_PaintBoat))
		{
			behaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA2_PaintBoat,
				QuestConditions.VA2_PaintBoat.Painted);
		}

		Actor.State.CurrentBehaviour = behaviour;
	}
}
