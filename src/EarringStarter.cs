/*
 * Loads the scene named by the current earring params' Level, or startLevel when the game
 * controller holds no earring params.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EarringStarter : MonoBehaviour
{
	private EarringGameParams gameParameters;

	public string startLevel;

	public void StartGame()
	{
		var param = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam();

		if(param != null && param is EarringGameParams)
		{
			gameParameters = param as EarringGameParams;

			SceneManager.LoadScene(gameParameters.Level);
		}
		else
		{
			SceneManager.LoadScene(startLevel);
		}	
	}

}
