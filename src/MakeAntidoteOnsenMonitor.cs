/*
 * Points the player at the lab equipment once the ingredients quest is completed. It names the
 * sample water and the recipe as items that can be discarded when this quest completes. While the
 * monitor runs, it listens for collected items.
 */
using Lornevel;
using Lornevel.Story;

public class MakeAntidoteOnsenMonitor : QuestMonitor
{
	public MakeAntidoteOnsenMonitor()
    {
	}

	public override ActorId[] Targets
	{
		get
		{
			if (GameController.Story.QuestMan.IsCompleted(QuestId.AA2_GetIngredientsAntidoteOnsen))
			{
				return new ActorId[]
				{
					ActorId.LabEquipment
				};
			}
			return EmptyActorIdList;
		}
	}
    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new ActorId[]
            {
                ActorId.SampleWater,
                ActorId.RecipeAntidoteOnsen
            };
        }
    }

    // Composition
    public override void StartMonitor()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    // ----- Messages -----
    private void OnItemCollected(ActorMessageArgs args)
    {
        // Collecting lily dust forces a loader check on the lab equipment actor. Other items
        // change nothing here.
        if (args.actor.ActorId == ActorId.LilyDust)
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.LabEquipment).ForceLoaderCheck();
        }
    }
}
