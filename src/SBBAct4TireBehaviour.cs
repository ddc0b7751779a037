/*
 * Offers a replayable earring minigame from act 4, once the earring is in the backpack or its
 * quest is done; otherwise the object is destroyed.
 */
using Lornevel.Story;

public class SBBAct4TireBehaviour : StoryBehaviour
{
	private static readonly string MinigameName = "Bibberspel_Earring";
	private static readonly string SpawnName = "AfterEarringGameSpawn";

	protected override void DoInit()
	{
		if ((GameController.Story.BackPack.ContainsActor(InstanceIds.EarringEsmeralda) 
			|| GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindEarringEsmeralda)) 
			&& GameController.Story.CurrentAct > 3)
		{
			Actor.Highlighted = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	protected override void OnClickInRange()
	{
		EarringGameParams parameters = UnityEngine.ScriptableObject.CreateInstance<EarringGameParams>();
		parameters.IsStoryGame = false;
		// The integer maximum is exclusive, so the level suffix is 1 to 4.
		parameters.Level = MinigameName + UnityEngine.Random.Range(1, 5);
		GameController.Instance.StartGame(MinigameName, SpawnName, GameController.Instance.CurrentScene, true, parameters);
	}
}
