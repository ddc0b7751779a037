/*
 * Quest monitor offered by MadameQ after AA1_ListenAudioTapeKosmonMQ is completed; Targets is not
 * overridden and comes from QuestMonitor.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class CauseCrashSaraMonitor : QuestMonitor 
{
	public override bool IsAssignable 
	{ 
		get
		{
			return QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}
	
	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.MadameQ };
		}
	}

}
