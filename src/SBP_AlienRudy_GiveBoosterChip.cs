/*
 * Runs the base dialog actions first. It then takes the first backpack actor with the FireStarter
 * id, refreshes its icon and broadcasts an item-acquired message for it.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_GiveBoosterChip : DefaultStoryBehaviour
{
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		base.AfterDialogActions(args);
		Actor dreamPackOwl = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.FireStarter);
		dreamPackOwl.Info.UpdateIcon();
		Messenger.Broadcast(Messages.ItemAcquired, new ItemAquiredMessageArgs() { actor = dreamPackOwl });
	}
}
