/*
 * Quest monitor assignable after AA1_FindMusicBox, whose giver and target both depend on dialog
 * progress and backpack contents.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

public class ClearWaterOnsenMonitor : QuestMonitor {

	public override bool IsAssignable 
	{ 
		get
		{
			return QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
		}

	}

	public override Lornevel.Story.ActorId[] Givers 
	{
		get
		{
			// There is no giver until AA2_RainbowCocktailToBeaver is completed; then HippieHamster
			// is the giver until its dialog is finished, and Sibold afterwards.
			if(!QuestMan.IsCompleted(QuestId.AA2_RainbowCocktailToBeaver)) {
				return EmptyActorIdList;
			}
			if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_HippieHamsterHelpSibold)) {
				return new ActorId[] { ActorId.HippieHamster };
			}
			
			return new ActorId[] { ActorId.Sibold };
		}
	}

	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			// Carrying AntidoteOnsen takes priority over every other state and points to Onsen.
			if(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.AntidoteOnsen)) {
				return new ActorId[] { ActorId.Onsen };
			}

			// While the ingredient quest is assigned, this quest shows no target, leaving the
			// markers to that quest.
			if(GameController.Story.QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen)) {
				return EmptyActorIdList;
			}

			// With the sample, Najade is the target first, then Kuurkweker after Najade's antidote
			// dialog; with neither item, Onsen.
			if(GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SampleOnsen)) {
				if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_NajadeAntidoteOnsen)) {
					return new ActorId[] { ActorId.Kuurkweker };
				}else{
					return new ActorId[] { ActorId.Najade };
				} 
			}
			
			return new ActorId[] { ActorId.Onsen };
		}
	}
}
