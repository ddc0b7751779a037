/*
 * Runs one match. Start waits for the avatar to load before showing the start button. StartGame
 * reads the scene parameters, announces each hero and starts an input loop that checks every frame
 * for a win (all enemies taken down) or a loss (avatar frozen). Ending hides the gameplay UI, and
 * two seconds later the common UI is told the result through SendMessage. It also projects screen
 * points onto a ground plane, which the camera uses each frame.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

public class TT_Controller : MonoSingleton<TT_Controller>
{
    public TT_UIController uiController;
    public TT_Avatar avatar;
    public CommonPanelController commonUI;
    public GameObject commonUiStartGameButton;
    public TT_ScreenShake screenShake;

    public bool IsMouseDown { get; private set; }

	TT_Params _gameParams;

	TT_Enemy[] _enemies;

    public void ReadInput()
    {
        // The left button counts only when the pointer is not over the GUI and no tutorial is
        // showing.
        IsMouseDown = Input.GetMouseButton(0) && !uiController.IsMouseOverGUI && !TT_Tutorial.IsShowing;
    }

    public TT_Hero[] Heroes { get; private set; }
    public bool GameHasEnded { get; private set; }

	Plane _plane;

    void Awake()
    {
        Heroes = FindObjectsOfType<TT_Hero>();
	    GameHasEnded = false;
    }

	IEnumerator Start()
	{
		// Resets the shared time scale that other components read through TT_Time.
		TT_Time.Scale = 1f;

		if (commonUiStartGameButton != null)
		{
			commonUiStartGameButton.SetActive(false);
		}

		while (!avatar.AvatarIsLoaded)
		{
			yield return null;
		}

		if (commonUiStartGameButton != null)
		{
			commonUiStartGameButton.SetActive(true);
		}
	}


	void StartGame()
	{	
		_gameParams = GameController.Instance.GetSceneParam() as TT_Params;
		// Falls back to a fresh default TT_Params so the end-of-game code always has an object to
		// write HasWon into.
		if (_gameParams == null)
		{
			_gameParams = ScriptableObject.CreateInstance<TT_Params>();
		}
		
		commonUI.EndGameSceneParams = _gameParams;

		// Ground plane at y = 0 facing up; GetPointOnGround projects onto the plane set here.
		_plane = new Plane(Vector3.up, Vector3.zero);

		foreach(var character in Heroes)
	    {
		    Messenger.Broadcast(TT_Messages.CharacterJoinedGameMessage, character);
	    }

	    StartCoroutine(HandleInput());

		Messenger.Broadcast(TT_Messages.TimeThiefBattleStartGame);
	}

    IEnumerator HandleInput()
    {
		// The win check runs first, so because && short-circuits, a frame where both hold ends as
		// a win. Each check calls its own end handler.
		while (!GameWonCheck() && !GameOverCheck())
		{
			ReadInput();
			yield return null;
		}

		yield break;
    }

	bool GameWonCheck()
	{
		var checker = true;

		// Enemies are cached on the first check, so ones that appear later are not counted.
		if (_enemies == null)
		{
			_enemies = FindObjectsOfType<TT_Enemy>();
		}

		// An empty enemy array leaves checker true, so a scene with no enemies is won on the first
		// check.
		foreach (var NPCCharachter in _enemies)
		{
			if (!NPCCharachter.TakenDown)
			{
				checker = false;
			}
		}

		if (checker)
		{
			GameWon();
		}

		return checker;
	}

	bool GameOverCheck()
	{
		var checker = avatar.IsFrozen;

		if(checker)
		{
			GameOver();
		}

		return checker;
	}

	void GameOver()
	{
		_gameParams.HasWon = false;
		GameEnd();
	}

	void GameWon()
	{
		// Every hero is thawed before the win is recorded.
		foreach (var hero in Heroes)
		{
			hero.Thaw();
		}

		_gameParams.HasWon = true;
		GameEnd();
	}

	void GameEnd()
	{
		GameHasEnded = true;
		uiController.gameObject.SetActive(false);
		StartCoroutine(DoGameEnd());
	}
	
	IEnumerator DoGameEnd()
	{
		// WaitForSeconds counts Unity's scaled time, not TT_Time.
		yield return new WaitForSeconds(2f);
		if (_gameParams.HasWon)
		{
			commonUI.SendMessage("GameWon");
		}
		else
		{
			commonUI.SendMessage("GameOver");
		}
	}

	/// <summary>
	/// The Raycast hit flag is not checked: a ray parallel to the plane gives depth 0, so the point
	/// is the ray origin. A ray pointing away gives a negative depth, so the point lies behind the
	/// camera.
	/// </summary>
	public Vector3 GetPointOnGround(Vector3 position)
	{
		var ray = Camera.main.ScreenPointToRay(position);
		float depth;
		_plane.Raycast(ray, out depth);
		return ray.GetPoint(depth);
	}
}
