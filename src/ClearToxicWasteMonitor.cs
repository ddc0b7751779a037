/*
 * Quest monitor offered by Najade once SheetIronDrums are carried. Targets runs its checks in
 * priority order, so the first match wins over any later state.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class ClearToxicWasteMonitor : QuestMonitor 
{
	public override bool IsAssignable 
	{ 
		get
		{
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SheetIronDrums);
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
			// Once AA5_PurifyIceRiver is completed, Norman is the target even while an IronDrum is
			// still carried.
			if(GameController.Story.QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver)) {
				return new ActorId[] { ActorId.Norman };
			}

			if(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.IronDrum)) {
				return new ActorId[] { ActorId.QDog };
			}

			if(QuestMan.IsCompleted(QuestId.AA5_QuestionMysteriousMonkey)) {
				return new ActorId[] { ActorId.Norman };
			}
			
			// QDog stays the target until the drums dialog finishes; after that, with none of the
			// earlier cases matching, no target is shown.
			if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_QAnimalsOnClickIronDrums)) {
				return new ActorId[] { ActorId.QDog };
			}

			return EmptyActorIdList;
		}
	}
}
