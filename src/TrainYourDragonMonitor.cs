/*
 * Lets MadameQ give the dragon training quest, with DragonBaby as its target.
 */
using Lornevel;
using Lornevel.Story;

public class TrainYourDragonMonitor : QuestMonitor
{
    public TrainYourDragonMonitor()
    {
    }


    public override bool IsAssignable
    {
        get
        {
            // The act is read from the GameController singleton's act flag rather than the story's
            // act number used elsewhere.
            return MonoSingleton<GameController>.Instance.CurrentActFlag == Acts.Act4;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.MadameQ};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[] {ActorId.DragonBaby};
        }
    }
}
