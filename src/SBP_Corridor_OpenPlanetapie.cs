/*
 * Keeps two corridor doors in step with story progress. The Planetapie door shows its active child
 * only while PA1_FindSara is assigned. The Etcetera door shows its active child only while the
 * EtceteraLock actor's lock parameter is true. Both are set once after the sky is set, and again
 * when the matching quest-assigned or lock-opened message arrives.
 */
using Lornevel;
using UnityEngine;
using Lornevel.Story;

public class SBP_Corridor_OpenPlanetapie : SBP_LornevelIndoor_SetSky
{
	protected override void OnBehaviourStarted ()
	{
		HandleDoorPlanetapie ();
		HandleDoorEtcetera ();
		
		Messenger.AddListener<QuestMessageArgs> (Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener (SBP_EtceteraLock_Active.EtceteraLockOpenMessage, HandleDoorEtcetera);
	}

	private void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestAssigned, OnQuestAssigned);
		Messenger.RemoveListener (SBP_EtceteraLock_Active.EtceteraLockOpenMessage, HandleDoorEtcetera);
	}

	private void OnQuestAssigned (QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.PA1_FindSara)
		{
			HandleDoorPlanetapie ();
		}
	}

	private void HandleDoorPlanetapie ()
	{
		bool isSaraQuestAssigned = GameController.Story.QuestMan.IsAssigned (QuestId.PA1_FindSara);
		GameObject doorPlanetapie = GameObject.Find (CorridorDoorNames.PlanetapieDoorName);
		// The two children are always set to opposite values, so exactly one of the non-active and
		// active variants is shown.
		doorPlanetapie.transform.Find (CorridorDoorNames.NonActiveName).gameObject.SetActive (!isSaraQuestAssigned);
		doorPlanetapie.transform.Find (CorridorDoorNames.ActiveName).gameObject.SetActive (isSaraQuestAssigned);
	}

	private void HandleDoorEtcetera ()
	{
		bool lockActive = GameController.Story.ActorMan.FindActorByObjectId (ActorId.EtceteraLock).State.GetBool (SBP_EtceteraLock_Active.lockParameter);
		GameObject doorEtcetera = GameObject.Find (CorridorDoorNames.EtceteraDoorName);
		doorEtcetera.transform.Find (CorridorDoorNames.NonActiveName).gameObject.SetActive (!lockActive);
		doorEtcetera.transform.Find (CorridorDoorNames.ActiveName).gameObject.SetActive (lockActive);
	}
}
