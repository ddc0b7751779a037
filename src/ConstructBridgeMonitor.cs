/*
 * Quest monitor offered by PolarBear while AA4_CatchThiefs is assigned; Targets is left to
 * QuestMonitor.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class ConstructBridgeMonitor : QuestMonitor {

	public override bool IsAssignable 
	{ 
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_CatchThiefs);
		}
	}
	
	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.PolarBear };
		}
	}
}
