/*
 * Holds the scene and spawn names used after a win or a loss in the runner minigame. They are
 * serialized so they can be set on an asset created from the Create menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName="Minigame Params/Straatje zonder einde Params")]
public class StraatjeParams : GameParams {

	[SerializeField]
	private string _succesScene;

	public string SuccesScene {
		get {
			return _succesScene;
		}
		set {
			_succesScene = value;
		}
	}

	[SerializeField]
	private string _succesSpawn;

	public string SuccesSpawn {
		get {
			return _succesSpawn;
		}
		set {
			_succesSpawn = value;
		}
	}

	[SerializeField]
	private string _failScene;

	public string FailScene {
		get {
			return _failScene;
		}
		set {
			_failScene = value;
		}
	}

	[SerializeField]
	private string _failSpawn;

	public string FailSpawn {
		get {
			return _failSpawn;
		}
		set {
			_failSpawn = value;
		}
	}
}
