/*
 * Describes the VA3_GetNumber quest, which Oculientje gives and which is assignable while
 * VA3_GetOwnPincode is assigned.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class GetNumberMonitor : QuestMonitor
{
	// Methods for all monitors

	#region All monitors

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetOwnPincode); }
	}

	public override bool IsCompleted
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_GetNumber); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.Oculientje
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			// Oculientje remains a target only until PincodeNumber is in the backpack; after that
			// an empty array is returned, not null.
			var results = new List<ActorId>();

			if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PincodeNumber))
			{
				results.Add(ActorId.Oculientje);
			}

			return results.ToArray();
		}
	}
	#endregion
}
