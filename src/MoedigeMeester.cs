/*
 * Runs a spinning-wheel target game from its own Update. StartGame must be called first: it sets
 * started and fetches the GameParams that Update and AddScore read. Each frame the wheel rotates,
 * the shown score catches up, cleared targets are restored after a delay, and the game ends once
 * tries run out. Darts call AddScore and lower _tries, and hidden targets call checkTargets.
 */
using UnityEngine;
using Lornevel;
using UnityEngine.UI;

public class MoedigeMeester : MonoBehaviour {
	public int _level = 1;
	public float _speed;	
	public float _resetDelay = 1f;
	public float _speedTarget = 25.0f;
	public float _speedIncrement = 5.0f;
	public bool _resetLevel {get;set;}
	public int _direction = 1;
	public int _tries = 3;
	public Transform _targets;
	private float _resetDelayCount = 0f;
	public float _gameOverDelay = 1.0f;

	private float _scoreCount;
	public Transform _GUItries;
	public Transform _GUIlevel;
	public Transform _GUIscore;

	public int started;
	public CommonPanelController commonUI;
	private GameParams _gameParams;

	void Start()
	{
		_GUItries.GetComponent<Text>().text = _tries.ToString();
		_scoreCount = 0;
		_GUIscore.GetComponent<Text>().text = _scoreCount.ToString();
	}

	public void StartGame ()
	{
		_gameParams = GameController.Instance.GetSceneParam() as GameParams;
		if (_gameParams == null)
			_gameParams = ScriptableObject.CreateInstance<GameParams>();

		commonUI.EndGameSceneParams = _gameParams;

		started = 1;
		GetComponent<MoedigeMeesterMouseControls>().started = true;
	}

	// Update is called once per frame
	void Update () {
		if (started == 0)
			return;

		transform.Rotate(Vector3.forward * _speed * Time.deltaTime);
		// Speed closes 5% of the gap to its goal each frame. At level 3 with direction -1 the goal
		// is (25 + 2*5) * -1 = -35, so from 0 it goes to -1.75.
		_speed -= (_speed - (_speedTarget+((_level-1)*_speedIncrement))*_direction)*0.05f;

		// count up the score visually
		if (_scoreCount < _gameParams.Score-1)
		{
			// Closes 10% of the gap per frame, e.g. 0 toward 100 goes 10, then 19; within 1 it
			// snaps to the exact score.
			_scoreCount -= (_scoreCount-_gameParams.Score)*0.1f;
			_GUIscore.GetComponent<Text>().text = Mathf.Round(_scoreCount).ToString();
		}
		else if (_scoreCount != _gameParams.Score)
		{
			_scoreCount = _gameParams.Score;
			_GUIscore.GetComponent<Text>().text = Mathf.Round(_scoreCount).ToString();
		}


		// manage wheel reset logic after winning (extra delay)
		if (_resetDelayCount < _resetDelay)
		{
			_resetDelayCount += Time.deltaTime;
			// Holding the shot counter at 0 keeps new darts from firing while the reset delay
			// runs.
			this.GetComponent<MoedigeMeesterMouseControls>()._delayCount = 0.0f;
		}
		else if (_resetLevel) 
		{
			foreach (Transform child in _targets)
			{
				child.GetComponent<MoedigeMeesterTarget>().Reset();
			}
			_resetLevel = false;
		}

		// started = 0 stops Update entirely, so GameOver is sent only once after _gameOverDelay
		// runs out.
		if (_tries <= 0)
		{
			_level = 0;
			this.transform.GetComponent<MoedigeMeesterMouseControls>()._delayCount = 0.0f;
			_gameOverDelay -= Time.deltaTime;
			if (_gameOverDelay <= 0)
			{
				started = 0;
				commonUI.SendMessage("GameOver");
				GetComponent<MoedigeMeesterMouseControls>().started = false;
			}
		}
	}

	public void checkTargets()
	{
		int inactiveCount = 0;
		foreach (Transform child in _targets)
		{
			if (!child.gameObject.activeSelf)
				inactiveCount++;
			// The count can only equal childCount on the last child. The _resetLevel guard keeps a
			// second hidden target from raising the level twice before the reset.
			if (inactiveCount == _targets.childCount)
			{
				if (!_resetLevel)
				{
					_level++;
					_GUIlevel.GetComponent<Text>().text = "LEVEL " +_level;
					_resetDelayCount = 0;
					// The wheel reverses its spin each level.
					_direction *=  -1;
					_resetLevel = true;
				}
			}
		}
	}

	public void AddScore(int amount)
	{
		_gameParams.Score += amount;
	}
}
