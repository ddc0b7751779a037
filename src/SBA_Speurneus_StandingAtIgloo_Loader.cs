/*
 * Keeps Speurneus idle at the igloo spawn on Cosmic Mountain, with no behaviour, until the igloo
 * quest is completed, then hands off to the aquamarines loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_StandingAtIgloo_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Speurneus_AboutAquamarines_Loader).Name; } }
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_BuildIglooForSnowMonkeys); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SpeurneusCosmicIglooIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
