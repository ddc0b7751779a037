/*
 * Quest monitor that Sainkho offers once Pelts are in the backpack, and that points back to
 * Sainkho only while a ChocolatePie is carried.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class CatchThiefsMonitor : QuestMonitor {

	public override bool IsAssignable 
	{ 
		get
		{
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Pelts);
		}
	}
	
	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.Sainkho };
		}
	}
	
	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			// Without the pie, no target marker is shown at all.
			if(!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ChocolatePie)) {
				return EmptyActorIdList;
			}
			return new ActorId[] { ActorId.Sainkho };
		}
	}
}
