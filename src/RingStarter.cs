/*
 * Loads the Level scene from the current scene parameter when it is earring params, otherwise
 * loads startLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RingStarter : MonoBehaviour
{
	private EarringGameParams _gameParams;

	public string startLevel;

	public void StartGame()
	{
		_gameParams = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as EarringGameParams;

			if(_gameParams != null)
			{
				SceneManager.LoadScene(_gameParams.Level);
			}
			else
			{
				SceneManager.LoadScene(startLevel);
			}		
	}

}
