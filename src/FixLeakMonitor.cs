/*
 * Describes the VA5_FixLeak quest to the quest system: Alfons both gives it and is its target, and
 * completion is read straight from the quest manager.
 */
using Lornevel.Story;
using UnityEngine;

public class FixLeakMonitor : QuestMonitor
{
	private static readonly QuestId AssociatedQuest = QuestId.VA5_FixLeak;

	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

	/// <summary>
	/// Opens as soon as VA5_TurnOnVulcano is assigned, not when it is completed.
	/// </summary>
	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_TurnOnVulcano); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.Alfons
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			return new[]
			{
				ActorId.Alfons
			};
		}
	}

	#endregion
}
