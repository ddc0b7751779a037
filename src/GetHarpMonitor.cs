/*
 * Hydira gives the harp quest once the AA1_ListenAudioTapeKosmonMQ quest is completed.
 */
using Lornevel.Story;

public class GetHarpMonitor : QuestMonitor
{

	public GetHarpMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return (QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ));
		}
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Hydira
			};
		}
	}

	public override ActorId[] Targets
    {
        get
        {
            // The target is the bowl until the harp is in the backpack, then the harp itself.
            bool hasHarp = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Harp);
            return new ActorId[]
            {
                !hasHarp ? ActorId.Bowl : ActorId.Harp
            };
        }
    }

}
