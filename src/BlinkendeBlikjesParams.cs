/*
 * Defines an asset type, created from the editor's asset menu, that holds this minigame's
 * settings: story mode, level name, target score and the scene and spawn to go to on success. The
 * controller reads these fields to choose the scene, the win condition and API reporting.
 */
using UnityEngine;
using Lornevel;

[CreateAssetMenu(menuName = "Minigame Params/Blinkende Blikjes Params")]
public class BlinkendeBlikjesParams : GameParams {

	[SerializeField]
	private string _sceneOnSucces = default;
	[SerializeField]
	private string _spawnOnSucces = default;
	[SerializeField]
	private bool _isStoryGame;
	/// <summary>
	/// The controller compares this to "Stones" and "Barrels" to pick a story scene.
	/// </summary>
	[SerializeField]
	private string _level;
	/// <summary>
	/// In story play the controller uses this as the score needed to win.
	/// </summary>
	[SerializeField]
	private int _targetScore;

	public string SceneOnSucces {
		get {
			return _sceneOnSucces;
		}
		set {
			_sceneOnSucces = value;
		}
	}
	public string SpawnOnSucces {
		get {
			return _spawnOnSucces;
		}
		set {
			_spawnOnSucces = value;
		}
	}
	public bool IsStoryGame {
		get {
			return _isStoryGame;
		}
		set {
			_isStoryGame = value;
		}
	}
	public string Level {
		get {
			return _level;
		}
		set {
			_level = value;
		}
	}
	public int TargetScore {
		get {
			return _targetScore;
		}
		set {
			_targetScore = value;
		}
	}
	
}
