/*
 * Quest monitor given by SnowMonkeySumiko while AA3_GetSnowMonkeysOut is assigned. Its target
 * follows the igloo steps: Speurneus until his block dialog ends, then the Igloo while the blocks
 * are carried, and Sumiko otherwise.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class BuildIglooForSnowMonkeysMonitor : QuestMonitor {

	public override bool IsAssignable 
	{ 
		get
		{
			return QuestMan.IsAssigned(QuestId.AA3_GetSnowMonkeysOut);
		}
	}
	
	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			return new ActorId[] { ActorId.SnowMonkeySumiko };
		}
	}
	
	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			// Targets show only before AA3_GetRecycleTools is completed or while
			// AA3_GetWaterproofSuit is assigned; in every other state no marker appears.
			if(!QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools) || QuestMan.IsAssigned(QuestId.AA3_GetWaterproofSuit)) {
				if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusGivesIglooBuildingBlocks)) {
					return new ActorId[] { ActorId.Speurneus };
				}

				if(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.IglooBuildingBlocks)) {
					return new ActorId[] { ActorId.Igloo };
				}

				return new ActorId[] { ActorId.SnowMonkeySumiko };
			}

			return EmptyActorIdList;
		}
	}
}
