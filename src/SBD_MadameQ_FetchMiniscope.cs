/*
 * Madame Q's behaviour for the miniscope quest. DoInit shows the mouse shoes and picks one of
 * three states. If the quest is not active, the state is NoDiag. If the miniscope is already in
 * the backpack or the quest is completed, it is AfterDialog. Otherwise it is BeforeDialog. Only
 * BeforeDialog is highlighted and answers clicks, which start the DA4 dialog. When that dialog
 * ends, the state moves to AfterDialog and the miniscope is added to the backpack. In NoDiag and
 * AfterDialog, an idle behaviour takes over.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBD_MadameQ_FetchMiniscope : StoryBehaviour
{
	private enum MyStates { NoDiag, BeforeDialog, AfterDialog }
	private MyStates myState;
	
	//---------------------------------------------------------
	protected override void DoInit()
	{
		MouseShoesController mouseshoes = base.gameObject.GetComponent<MouseShoesController>();
		mouseshoes.SetMouseShoesVisible(true);

		if (!GameController.Story.QuestMan.IsActive(QuestId.DA4_FetchMiniscope))
		{
			SetState (MyStates.NoDiag);
		}
		else if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MiniScope)
		         || GameController.Story.QuestMan.IsCompleted(QuestId.DA4_FetchMiniscope))
		{
			SetState(MyStates.AfterDialog);
		}
		else
		{
			SetState(MyStates.BeforeDialog);
		}
	}

	private void SetState(MyStates state)
	{
		myState = state;
		
		// The highlight is shown only in BeforeDialog, which matches the only state that reacts to
		// clicks.
		Actor.Highlighted = myState == MyStates.BeforeDialog;
		
		// add idle behaviour
		if (myState == MyStates.AfterDialog || myState == MyStates.NoDiag)
		{
			// The idle component is set up with this behaviour's actor, and running is turned off
			// on the controller. This happens once, either from DoInit or when the dialog ends,
			// because later clicks are ignored.
			StoryBehaviour idle = base.gameObject.AddComponent<SB_MadameQ_Idle>();
			idle.Init(Actor);
			
			this.controller.Running = false;
		}
	}

	//---------------------------------------------------------
	protected override void OnClickInRange()
	{
		if(myState == MyStates.AfterDialog || myState == MyStates.NoDiag)
			return;
		
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		GameController.Story.DialogMan.StartDialog(DialogNames.DA4_MadameQ);
	}
	
	//---------------------------------------------------------
	private void OnDialogEnded(DialogMessageArgs args)
	{
		if(args.dialog != DialogNames.DA4_MadameQ) return;
		
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		
		SetState(MyStates.AfterDialog);
		
		Actor miniscope = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MiniScope);
		// WhenNew is used because the miniscope may already be held.
		miniscope.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
	}
}
