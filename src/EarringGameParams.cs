/*
 * Asset holding the earring game's settings and outcome: story mode or not, the scene the starters
 * load, and whether the run was left unfinished.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Ear Ring Params")]
public class EarringGameParams : GameParams
{
	[SerializeField]
	private bool _isStoryGame;
	[SerializeField]
	private string _level;
	/// <summary>
	/// Starts true and is cleared by the controllers' win and game-over handlers, so leaving
	/// mid-game keeps it set.
	/// </summary>
	[SerializeField]
	private bool _hasBeenCancelled = true;

	public bool IsStoryGame
	{
		get
		{
			return _isStoryGame;
		}
		set
		{
			_isStoryGame = value;
		}
	}

	public string Level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
		}
	}

	public bool HasBeenCancelled{
		get { 
			return _hasBeenCancelled; 
		}
		set { _hasBeenCancelled = value; }
	}
}
