/*
 * Runs the motorcycle round's score, high score, lives and start and end hooks. Motorcycle body
 * audio is muted in Start and set to the game volume in StartGame. StartGame must run before any
 * scoring or end call, because those write to _gameParams, which it sets up. Distance score and
 * bonus points share one total, and the distance part only ever goes up.
 */
using UnityEngine;
using UnityEngine.UI;
using Lornevel;

public class DRRController : MonoBehaviour {
	public int hoogsteScore = 0;
	public int lives = 3;
	public GameObject startScene;
	public Motorcycle_Controller[] motoren;
	public GameObject[] levens; 
	public bool started = false;
	public Text scoreText, highScoreText;
	public GameObject leftRight;
    public GameObject accBrake;
    public GameObject commonPanelObj;
    private CommonPanelController _commonUI;
    public GameObject accelerate, brake, left, right;

    private int totalScore = 0, distanceScore = 0;
    private GameParams _gameParams;

	void Start () {
		leftRight.SetActive(false);
        accBrake.SetActive(false);
        _commonUI = commonPanelObj.GetComponent<CommonPanelController>();
        foreach (Motorcycle_Controller m in motoren) {
            m.gameObject.FindChildRecursively("body").GetComponent<AudioSource>().volume = 0;
        }
	}

	public void setDistance(float distance){
		if (distance > 0) {
			// Two points per distance unit, truncated: 7.4 gives 14.
			int distanceScoreNew = (int)(distance*2);
			if (distanceScoreNew > distanceScore) {
				// Swaps the old distance part for the new one and keeps bonus points: total 30
				// with distance part 10 becomes 30 - 10 + 14 = 34.
				totalScore  = totalScore - distanceScore + distanceScoreNew;
				distanceScore = distanceScoreNew;
				scoreText.text = "SCORE : " + totalScore;
                _gameParams.Score = hoogsteScore;
                if (hoogsteScore < totalScore) {  
					hoogsteScore = totalScore;
					highScoreText.text = "beste : " + hoogsteScore;
				}
			}
	}
}

	void updateLives(){
		levens [lives].SetActive (false);
	}
	
	public void addToScore(int points){
		totalScore += points;
		scoreText.text = "SCORE : " + totalScore;
		_gameParams.Score = totalScore;
		if (hoogsteScore < totalScore) {
			hoogsteScore = totalScore;
			highScoreText.text = "beste : " + hoogsteScore;
			_gameParams.Score = hoogsteScore;
        }
	}
	/// <summary>
	/// Starts the next attempt on the next motorcycle and uses up a life; hoogsteScore is kept.
	/// </summary>
	public void Again(){
		startScene.SetActive (true);
		totalScore = 0;
		distanceScore = 0;
		scoreText.text = "SCORE : " + totalScore;
		// With 3 motoren and lives 3, this turns off motoren[0] and turns on motoren[1], then
		// lives becomes 2 and levens[2] is hidden.
		motoren [motoren.Length - lives].gameObject.SetActive (false);
		motoren [motoren.Length - (lives-1)].gameObject.SetActive (true);
		lives--;
		updateLives ();
	}
	public void tryAgain(){
        _commonUI.TryAgain();
	}

	public void StartGame(){
        _gameParams = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as GameParams;

        if (_gameParams == null) {
            // Falls back to a fresh params object when the scene was given none, so the later
            // Score writes have a target.
            _gameParams = ScriptableObject.CreateInstance<GameParams>();
        }
        _commonUI.EndGameSceneParams = _gameParams;
		started = true;
        foreach (Motorcycle_Controller m in motoren) {
            m.gameObject.FindChildRecursively("body").GetComponent<AudioSource>().volume = GameController.Instance.SoundEffectsMan.Volume;
        }
    }

	public void gameOver(){
        _gameParams.Score = hoogsteScore;

        // SendMessage calls the panel's method with this name.
        _commonUI.SendMessage("GameOver");
	}

	public void gameWon(){
        _gameParams.Score = hoogsteScore;

        _commonUI.SendMessage("GameWon");
	}
}
