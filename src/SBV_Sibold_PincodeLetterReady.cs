/*
 * Hands over the forged letter. When the named dialog ends at node 7, UpdatePincodeLetter copies
 * the forge letter onto the pincode letter actor, clears it, and adds the actor to the backpack
 * through the dialog's ssr. After a successful save, the callback forces a loader check and
 * reports ForgedLetter.
 */
using Lornevel.Story;
using Lornevel.UI;

public class SBV_Sibold_PincodeLetterReady : DefaultStoryBehaviour
{
	static readonly int endNode = 7;

	protected override void DoInit()
	{
		this.GetComponent<Sibold>().GoToIdleAnim();
		base.DoInit();
	}

	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.VA3_SiboldGeeftMissieOvenwanten)
		{
			return;
		}

		if (args.node != endNode)
		{
			return;
		}

		UpdatePincodeLetter(args.ssr);
	}

	void UpdatePincodeLetter(StateSaveRequest ssr)
	{
		var pincodeLetterActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PincodeLetter);
		pincodeLetterActor.State.SetString(PinCodeGeneratorController.LetterIndexProperty, this.Actor.State.GetString(SBV_Sibold_ChooseLetter.LetterToForgeProperty));
		// An empty forge letter keeps ReforgeLetter_Loader from treating this as a reforge
		// request.
		this.Actor.State.SetString(SBV_Sibold_ChooseLetter.LetterToForgeProperty, string.Empty);
		pincodeLetterActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

		ssr.AddCallback(OnSrrExecuted);
	}

	void OnSrrExecuted(StateSaveRequest result)
	{
		if(result.SavedSuccesfull)
		{
			this.Actor.ForceLoaderCheck();
			Actions.PressedButtonAction("ForgedLetter");
		}
	}
}
