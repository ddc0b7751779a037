#define DEBUG_SBQVERIFY

using System;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Debug = UnityEngine.Debug;


/// <summary>
/// Analyzes where the engineparts were suppose to lie
/// Find where it goes wrong
/// </summary>
public class SBQ_EnignePartVerifier
{
	private static readonly Dictionary<ActorId, Func<bool>> enginePartsValidation = new Dictionary<ActorId, Func<bool>>()
	{
		{ActorId.EverlastingBox , () => QuestComplete(QuestId.QA1_FetchFlourSacks)},
		{ActorId.Solinder , () =>   GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger).HasCompletedCondition("clea")},
		{ActorId.Alternator , () => QuestComplete(QuestId.QA2_HelpHop)},
		{ActorId.Carburateur , () => DialogFinished(DialogNames.QA2_HeronMotorPart)},
		{ActorId.Fueltank , () => QuestComplete(QuestId.QA3_HelpWitch)},
		{ActorId.Exhaust , () => QuestComplete(QuestId.QA3_HelpZarek)},
		{ActorId.Airfilter , () => QuestComplete(QuestId.QA4_HelpKnight)},
		{ActorId.Valve , () => QuestComplete(QuestId.QA4_DeliverPinnenpins)},
		{ActorId.SparkPlug , () => QuestComplete(QuestId.QA5_FindGoldFoil)},
		{ActorId.MolarWheel , () => QuestComplete(QuestId.QA5_MakeLastEnginePart)}
	};


	private static bool QuestComplete(QuestId id)
	{
		return GameController.Story.QuestMan.IsCompleted(id);
	}

	private static bool DialogFinished(string id)
	{
		return GameController.Story.DialogMan.IsDialogFinished(id);
	}

	/// <summary>
	/// There are certain parts of the story where engineparts MIGHT be given to the player
	/// Forcefully checks if this structures were completed, if there were no engineparts found.
	/// Will add it to the backpack
	/// </summary>
	public static void EnsureEnginePartStoryIntegrity()
	{
		Actor listEngineParts = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ListEngineParts);
		if (listEngineParts != null)
		{
			StateSaveRequest ssr = new StateSaveRequest();
			JSONObject checkList = listEngineParts.State.GetObject("actorchecklist") .GetObject("actor");
			string partStorageId = 930.ToString();
			if (!checkList.ContainsKey(partStorageId))
			{
				checkList.Add(partStorageId , new JSONObject());
				listEngineParts.State.FlagAsDirty();
				ssr.Add(listEngineParts.State , false);
			}
			
			foreach (var keyValue in enginePartsValidation)
			{
				#if DEBUG_SBQVERIFY
				if (StillNeedToGivePart(keyValue.Key))
				{
					Debug.LogFormat("Part {0} was not found in backpack or in fix racket conditions, giving it to player." , keyValue);
					GiveActor(keyValue.Key , ssr);
				}
				#endif

				if (keyValue.Value() == true)
				{
					//Need to restart the engine, so just ensure it is back in the checklist
					if (GameController.Story.BackPack.ContainsActorByObjectId(keyValue.Key) == false)
					{
						ActorState.EnsureItemOnChecklist(listEngineParts , keyValue.Key , ssr);
					}
				}
			}
			
			ssr.Execute();
		}

	}

	


	/// <summary>
	/// Checks wether a certain engine part was received, but there was no backpack reference to it found.
	/// </summary>
	public static bool StillNeedToGivePart(ActorId part)
	{
		if (enginePartsValidation.ContainsKey(part) == false)
		{
			Debug.LogWarningFormat("{0} is not an engine part!", part);
			return false;
		}

		bool wasGiven = enginePartsValidation[part]();
		//Not given? no need to give it then
		if (!wasGiven)
		{
			return false;
		}
		
		return wasGiven && !ActuallyReceivedPart(part);
	}
	
	/// <summary>
	///	Checks wether the backpack contains this item, or the fix racket quest has it as a completed condition
	/// </summary>
	private static bool ActuallyReceivedPart(ActorId enginePart)
	{
		if (GameController.Story.BackPack.ContainsActorByObjectId(enginePart))
		{
			return true;
		}
		
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_FixRacket);

		return quest.HasCompletedCondition(enginePart.ToString().ToLower());
	}
	
	
	
	/// <summary>
	/// Adds the given engine part to the player's backpack
	/// </summary>
	private static void GiveActor(ActorId id, StateSaveRequest ssr)
	{
		
		Actor actor = GameController.Story.ActorMan.FindActorByObjectId(id);
		
		actor.AddToBackPack(ssr, AddToBackpackAcquireOption.Never);
	}

}
