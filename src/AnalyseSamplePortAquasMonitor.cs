/*
 * Quest monitor that becomes assignable while AA3_FreePortAquas is assigned and is offered by
 * Najade.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class AnalyseSamplePortAquasMonitor : QuestMonitor {

	public override bool IsAssignable 
	{ 
		get
		{
			return QuestMan.IsAssigned(QuestId.AA3_FreePortAquas);
		}
	}

	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.Najade };
		}
	}
	
	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			// Points to Tureng once SamplePortAquas is in the backpack, and to KosmonGlubble
			// before that.
			return new ActorId[] { (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SamplePortAquas)) ? ActorId.Tureng : ActorId.KosmonGlubble };
		}
	}
}
