/*
 * Quest monitor that Najade offers once AA1_VisitSpeurneus is completed, with MadameQ as its
 * single target whatever the progress.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class BringMQMonitor : QuestMonitor {

	public override bool IsAssignable 
	{ 
		get
		{
			return QuestMan.IsCompleted(QuestId.AA1_VisitSpeurneus);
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
			return new ActorId[] { ActorId.MadameQ };
		}
	}
}
