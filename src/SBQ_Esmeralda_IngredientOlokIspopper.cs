/*
 * While the current dialog is unfinished, the Kameleon is highlighted, and clicking it starts that
 * dialog and listens for its end. When the dialog ends, the highlight is disabled, a duplicate of
 * the Salvia actor is set up in the current scene and added to the backpack, and the loader check
 * is forced.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Esmeralda_IngredientOlokIspopper : EsmeraldaStoryBehaviour
{
	protected override void DoInit()
	{
		if (!GameController.Story.DialogMan.IsDialogFinished(this.Actor.CurrentDialog))
		{
			Kameleon.AddComponent<ActorHighlight>();
		}
	}

	private void OnKameleonClicked()
	{
		if (!GameController.Story.DialogMan.IsDialogFinished(this.Actor.CurrentDialog))
		{
			// Replaying a dialog that is already finished adds no listener, so this path creates
			// no second Salvia.
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
		}
		GameController.Story.DialogMan.StartDialog(this.Actor.CurrentDialog);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == this.Actor.CurrentDialog)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
			ActorHighlight kameleonHighlight = Kameleon.GetComponent<ActorHighlight>();
			if (kameleonHighlight != null)
			{
				kameleonHighlight.enabled = false;
			}
			Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Salvia);
			Actor duplicate = GameController.Story.ActorMan.CreateDuplicate(actor.Id, string.Empty, string.Empty, string.Empty);
			duplicate.Init(MonoSingleton<GameController>.Instance.CurrentScene);
			duplicate.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
			this.Actor.ForceLoaderCheck();
		}
	}
}
