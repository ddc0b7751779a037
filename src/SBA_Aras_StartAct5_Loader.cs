/// <summary>
/// Places Aras at the looking-at-screen spawn in the Kosmon office with no behaviour. He reports
/// readiness once the terra magnetica quest is assigned, and the next loader named is
/// SBA_Aras_GivesQuestMysteriousMonkey_Loader.
/// </summary>
public class SBA_Aras_StartAct5_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Aras_GivesQuestMysteriousMonkey_Loader";
        }
    }
	
	public override bool IsReadyForNextBehaviour
    {
        get
        {
            return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA5_GetTerraMagnetica);
        }
    }

    public override void SetActiveStoryState()
    {
        this.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        this.Actor.State.SpawnPoint = "ArasNavigatiaLookingAtScreenSpawn";
        this.Actor.State.CurrentBehaviour = string.Empty;
    }
}
