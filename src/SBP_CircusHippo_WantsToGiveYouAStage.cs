/*
 * When AfterDialogActions runs, looks up the HippoStage actor by state id and adds it to the
 * backpack with the WhenNew option.
 */
using Lornevel.Story;

public class SBP_CircusHippo_WantsToGiveYouAStage : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		var gadget = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.HippoStage);
		gadget.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
	}
}
