/*
 * Dog intro behaviour: it keeps oneliners off and stays highlighted until the
 * DA5_OntmoetingFlapoorzwondje dialog finishes, and each click starts whatever dialog the actor
 * state holds. Ending that dialog clears the highlight. Ending DA5_OntmoetingSnorduif enables
 * oneliners, clears the current dialog and behaviour, adds the state to the message's save request
 * and removes this component.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_QDog_IntroQDog : StoryBehaviour
{
	void Awake ()
	{	
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}
	
	void OnDestroy ()
	{	
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);	
	}

	protected override void DoInit ()
	{	
		actorOneliners.enabled = false;
		if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingFlapoorzwondje))
		{	
			Actor.Highlighted = true;
		}
	}
	
	protected override void OnClickInRange ()
	{
		GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
	}
	
	private void OnDialogFinished (DialogMessageArgs args)
	{
		// Finished dialog 1, the initial dialog
		if (args.dialog == DialogNames.DA5_OntmoetingFlapoorzwondje)
		{
			Actor.Highlighted = false;
		}
		
		// Finished dialog 2, the afterdialog
		if (args.dialog == DialogNames.DA5_OntmoetingSnorduif)
		{
			actorOneliners.enabled = true;
			
			Actor.State.CurrentDialog = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
			args.ssr.Add(Actor.State, false);
			Destroy(this);
		}
	}
}
