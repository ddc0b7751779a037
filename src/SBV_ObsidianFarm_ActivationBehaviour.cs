/// <summary>
/// On init, switches on the sibling ObsidianFarmBehaviour while quest VA2_CollectTheObsidian is
/// active.
/// </summary>
public class SBV_ObsidianFarm_ActivationBehaviour : StoryBehaviour
{
    protected override void DoInit()
    {
        if (GameController.Story.QuestMan.IsActive(QuestId.VA2_CollectTheObsidian))
        {
            gameObject.GetComponent<ObsidianFarmBehaviour>().SetActive();
        }
    }
}
