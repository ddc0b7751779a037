using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

public class ExternalGameStarter : MonoBehaviour, IPointerClickHandler
{
    //target game for execution
    public string game;
    //spawn point in the world
    public GameObject spawnPoint;
    //interactiondistance to player
    public float interactionDistance;

    // spawnName for exit teleport
    private string spawnName;

    // if true, the user can choose a set of games in the GameStarterPanel
    public bool startViaGamePanel = true;

    void OnClick()
    {
        // No start while the player's movement is turned off.
        if (!MonoSingleton<GameController>.Instance.PlayerController.CharacterController.enabled) {
            return;
        }
		// A distance of 0 means there is no range check.
		if (interactionDistance != 0)
        {
			if (Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) > interactionDistance)
            {
                return;
            }
        }
		spawnName = spawnPoint.name;
        
        if (startViaGamePanel)
        {
            MonoSingleton<UIController>.Instance.OpenPanel("GameStarterPanel", game);
        }
        else
        {
            // Starts at once, with the spawn point's name as the exit point.
            MonoSingleton<GameController>.Instance.StartGame(game, spawnName, null, true, ScriptableObject.CreateInstance<DrawGameParams>());
        }
    }

	public void OnPointerClick (PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}

}
