/// <summary>
/// Places Esmeralda at her Port Aquas spawn with no behaviour; readiness is always false and no
/// next loader is named.
/// </summary>
public class SBA_Esmeralda_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
		this.Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        this.Actor.State.SpawnPoint = "EsmeraldaPortAquasSpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
    }
}
