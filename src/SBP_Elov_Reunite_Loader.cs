/*
 * Puts the actor at the Lycia spawn in the Ndoto colony with no behaviour. When the
 * convince-Kosmon quest is completed, it hands over to the origin entrance loader.
 */
using Lornevel;

public class SBP_Elov_Reunite_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon); } }
	protected override string NextStoryStateLoader { get { return "SBP_Elov_AtEntranceOrigin_Loader"; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "ElovLyciaSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
