using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBBKoboldenMinigame : MonoBehaviour
{
	private string returningSceneName = GlobalNames.BoomenieWisdomFieldSceneName;
	private string returningSpawnName = "AfterMinigameSpawn";

    /// <summary>
    /// Listening from Awake to OnDestroy keeps the handler active while the object is disabled.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
    }

    private void OnThrowGameEnded(bool won)
    {
        //If the player won the throw game:
		if (won)
        {
            //Set the wonminigame state to true
            SceneState state = GameController.Story.SceneStateMan.GetSceneState(returningSceneName);
            // The flag is saved on the returning scene's state so that scene can react after the
            // load.
            state.SetBool("wonminigame", true);
            new StateSaveRequest(state).Execute();
        }

        //Return the player to the previous scene ingame
        GameController.Instance.LoadScene(returningSceneName, returningSpawnName);
	}
}
