/*
 * MadameQ on the tribune hands over the certificate. Init disables oneliners and highlights her
 * until the report dialog has finished. A click starts that dialog only while the backpack lacks
 * the certificate. When the dialog ends, the certificate is added to the backpack. A callback on
 * the save request then clears the highlight, sets her quest icon inactive, forces a loader check
 * and opens the item panel.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_MadameQ_Tribune : StoryBehaviour
{
	protected override bool PreLoadOneliners
	{
		get { return true; }
	}

	protected override void DoInit()
	{
		actorOneliners.enabled = false;

		if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_UseIconRapport))
		{
			Actor.Highlighted = true;
		}
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	protected override void OnClickInRange()
	{
		if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.CertificateDierie))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.DA5_UseIconRapport);
		}
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.DA5_UseIconRapport)
		{
			return;
		}

		// Unsubscribes on the first matching end, so later ends of this dialog do not add the
		// certificate again.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		
		var certificateDierie = GameController.Story.ActorMan.FindActorByObjectId(ActorId.CertificateDierie);
		// Added through the dialog's save request; the WhenNew option is passed through unchanged.
		certificateDierie.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
		
		// The UI and state updates are deferred to the save request's callback, which receives the
		// request's result.
		args.ssr.AddCallback((result) => {
			Actor.Highlighted = false;
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			Actor.ForceLoaderCheck();
			MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", certificateDierie.Info.backPack);
        });
	}
}
