/*
 * Runs a can-knockdown minigame: holding the mouse button raises an aim point along a sine curve,
 * and releasing it throws a ball toward the pointer, with each can reaching the floor adding
 * score. Static fields keep the state, balls left, level index and the shared parameter object
 * across scene loads, so StartGame must have set _gameParams before a level scene's Start reads
 * its score. Update runs UpdateGame only while PLAYING. OnFloorTriggerEnter and HitCan change
 * score, balls and state and send GameWon, LevelOver or GameOver to the common panel. Bonus and
 * explosion cans spawn effects that iTween grows, then slows, then destroys through callbacks
 * named by string.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Globalization;

using Lornevel;

public class BlinkendeBlikjesController : MonoBehaviour {
	public enum GameStates{START, PLAYING, NEXT, GAMEOVER, WON};

	public  CommonPanelController commonUI;
	/// <summary>
	/// Next steps through these scene names and wraps back to index 0 after the last.
	/// </summary>
	private static readonly string[]	levels = { "BB01","BB02", "BB03", "BB04", "BB05", "BB06", "BB07", "BB08", "BB09",
		"BB10", "BB11", "BB12", "BB13", "BB14", "BB15", "BB16", "BB17" };
    private static readonly string rocksLevel = "BBRocks";
    private static readonly string vernieLevel = "BBBarrels";
    public  static GameStates			state = GameStates.START;

	public GameObject 		startPos;
	public GameObject 		aimPos;
	public GameObject 		ball;
	public GameObject 		floor;
	public GameObject 		arrow;
	public Text 			scoreLabel;
    public GameObject       ExtraBall;
    public GameObject       nextLevelExtraBall;
    public GameObject       blocker;
	public Text 			amountOfBalls;
    public GameObject       explosion;
	private readonly List<GameObject> cans = new List<GameObject>();
    public GameObject[]     previewBalls = new GameObject[4];
	/// <summary>
	/// Counts balls not yet thrown, including the one waiting at the start position.
	/// </summary>
	private static int currentBalls = 5;
	private static readonly int 	maxBalls = 5;

	private AudioSource 		audioSrc;
	public AudioSource			audioFx;
	public AudioClip			aThrowBall;
	public AudioClip			aWinLevel;
	public AudioClip			aGameOver;
	public AudioClip			aHitCan;
    public AudioClip            aBonus;
	public AudioClip			aBgMusic;
    public AudioClip[]          aExplosions;

	private Vector3		direction;

	private bool 			isFlying = false;
	private bool 			isPowering = false;

	private Vector3 		aimPosStart;

	private float 			flyingTimer  = 0;

	private float 			powerupTime;
	/// <summary>
	/// Radians per second added to powerupTime while the button is held.
	/// </summary>
	private static readonly float 	powerspeed = 0.63f;
	private static readonly float 	maxFlyingTime = 5.0f;

	public float 			powerRange = 2.0f;
	public float 			force = 3.0f;
    public float            explosionFxTime = 0.5f;
	public string 			ballName = "BlinkendeBal";
	/// <summary>
	/// With powerRange 2 the aim point starts 2 * sin(-0.2) ≈ -0.4 below aimPosStart.
	/// </summary>
	private static readonly float 	startPower = -0.2f;

	/// <summary>
	/// Free play sets this to the number of BBCan children; story play first sets it to the target
	/// score.
	/// </summary>
	private int 			canCount;
	private int 			canFellCount;
	/// <summary>
	/// Points per fallen can; grows by one with each bonus can hit.
	/// </summary>
	private int 			scoreMultiplier = 1;

	public Vector3 			target;
	private Vector3 		power;

	private static BlinkendeBlikjesParams _gameParams;
	static int currentLevel;

    // Use this for initialization
    void Start() {
		if(nextLevelExtraBall != null)
		{
			nextLevelExtraBall.SetActive(false);
		}

		audioSrc 					= gameObject.GetComponent<AudioSource>();
		audioSrc.volume				= (float)GameController.Instance.SoundEffectsMan.Volume;

		audioFx.volume 				= audioSrc.volume;

		// Without the in-game flag, the ball, cans and score label are left unset.
		if(!commonUI.inGameByDefault) return;

		//Handle states and view
		if(amountOfBalls == null)
		{
			UpdatePreviewBalls();
		}
		else
		{
			UpdateBallCount();
		}
		isFlying 									= false;
		isPowering 									= false;

		//Setup ball
		ball.transform.position 					= startPos.transform.position;
		ball.name									= ballName;
		// Gravity and collider stay off so the ball rests at the start position until ThrowBall.
		ball.GetComponent<Rigidbody>().useGravity 	= false;
		ball.GetComponent<Collider>().enabled 		= false;

		aimPosStart 								= aimPos.transform.position;
		cans.AddRange(GetComponentsInChildren<BBCan>().Select(c => c.gameObject).ToList());
		canCount 									= cans.Count;

		// Requires _gameParams to have been set by StartGame in an earlier scene.
		scoreLabel.text 							= _gameParams.Score.ToString(CultureInfo.InvariantCulture);

		resetBall();

		commonUI.EndGameSceneParams					= _gameParams;
	}

	void StartGame()
	{
		//store parameters
		_gameParams = GameController.Instance.GetSceneParam() as BlinkendeBlikjesParams;
		if (_gameParams==null)
		{
			_gameParams = new BlinkendeBlikjesParams();
			
		}
		commonUI.EndGameSceneParams = _gameParams;

		if(_gameParams.IsStoryGame)
		{
			// In story play the label shows progress toward the target score.
			canCount = _gameParams.TargetScore;
			scoreLabel.text = "0/" + canCount;
			_gameParams.ReportToAPI = false;
		}
		else
		{
			_gameParams.ReportToAPI = true;
		}

		//Init Game State
		state = GameStates.PLAYING;
		currentBalls = maxBalls;
		_gameParams.Score = 0;

        // Level "Stones" loads the rocks scene, "Barrels" the barrels scene, and anything else the
        // first entry of levels.
        if (_gameParams != null && _gameParams.IsStoryGame && _gameParams.Level == "Stones" )
        {
            SceneManager.LoadScene(rocksLevel);
        }
        else if (_gameParams != null && _gameParams.IsStoryGame && _gameParams.Level == "Barrels")
        {
            SceneManager.LoadScene(vernieLevel);
        }
        else
        {
            SceneManager.LoadScene(levels[0]);
        }

    }

	public void OnFloorTriggerEnter(GameObject sender, Collider c) {
		// A ball reaching the floor is reset only while balls remain; otherwise it is left for
		// UpdateGame's timeout to end the game.
		if (c.gameObject.name == ballName) {
			if(currentBalls > 0)
			{
				resetBall();
			}
			return;
		}
		
		var can = c.gameObject.GetComponent<BBCan>();
		if(can != null)
		{//In error case it may not be a can

			// With multiplier 3 after two bonus hits, each fallen can adds 3 points.
			_gameParams.Score += scoreMultiplier;
			
			_gameParams.Score = _gameParams.Score;

			//if Story limit score
			if (_gameParams!=null && _gameParams.IsStoryGame)
			{
				// Example: target 10, score 9, multiplier 3 gives 12, clamped to 10.
				if (_gameParams.Score>canCount)
				{
					_gameParams.Score = canCount;
				}
				
				scoreLabel.text = String.Format("{0}/{1}", _gameParams.Score, canCount);
			}
			else
			{
				scoreLabel.text = String.Format("{0}", _gameParams.Score); //No need to display Target Score
				_gameParams.Score = _gameParams.Score;
			}
			canFellCount++;
		}

		// Story play ends on score, while free play counts fallen cans so that a raised multiplier
		// cannot finish a level early.
		if((_gameParams != null && _gameParams.IsStoryGame) ? _gameParams.Score >= canCount : canFellCount >= canCount)
		{
			//Change States
			if (_gameParams != null && _gameParams.IsStoryGame)
			{
				state = GameStates.WON;
				_gameParams.HasWon = true;
				GameController.Instance.ChangeNextScene(_gameParams.SceneOnSucces,_gameParams.SpawnOnSucces);

				commonUI.SendMessage("GameWon");
				return;

			}
			else
			{
				state = GameStates.NEXT;
				if (nextLevelExtraBall)
				{
					nextLevelExtraBall.SetActive(true);
				}
				// Clearing a free-play level refunds one ball, up to maxBalls.
				if(currentBalls < maxBalls) {currentBalls++;}
				
				NextLevel();
				return;
			}
		}

	}

	void resetBall() {
		if(amountOfBalls == null)
		{
			UpdatePreviewBalls();
		}
		else
		{
			UpdateBallCount();
		}

		// Clearing both velocities stops the ball from carrying motion from its last throw into
		// the next one.
		ball.GetComponent<Rigidbody>().velocity 		= Vector3.zero;
		ball.GetComponent<Rigidbody>().angularVelocity 	= Vector3.zero;
		ball.transform.position 						= startPos.transform.position;
		ball.transform.rotation 						= Quaternion.Euler (new Vector3 (270,0,0));
		ball.GetComponent<Rigidbody>().useGravity 		= false;
		ball.GetComponent<Collider>().enabled 			= false;	
		isFlying 										= false;
		// Rewinding powerupTime makes every throw start from the same low point on the sine curve;
		// power only ever has a y component.
		powerupTime 									= startPower;
		power.y 										= powerRange * Mathf.Sin(powerupTime);
		aimPos.transform.position 						= aimPosStart + power;
		arrow.SetActive(true);
	}

	private void UpdatePreviewBalls()
	{
		for(var i = 0; i < previewBalls.Length; i++)
		{
			// One ball sits at the start position, so currentBalls - 1 previews show: 5 balls
			// light all four, 1 ball lights none.
			previewBalls[i].SetActive(i < (currentBalls-1));
		}
	}
	
	private void UpdateBallCount()
	{
		amountOfBalls.text = currentBalls.ToString();
	}

  // Update is called once per frame
    void Update() {
		// WON has no case, so play input stops once a story game is won.
		switch (state)
		{
		case GameStates.START:
			break;
		case GameStates.PLAYING:
			UpdateGame();
			break;
		case GameStates.NEXT:
			break;
		case GameStates.GAMEOVER:
			break;
		}
	}


	public void Next() {

		state = GameStates.PLAYING;

		// With 17 levels, index 16 wraps to 0.
		currentLevel = ((currentLevel + 1) >= levels.Length) ? 0 : currentLevel + 1;
		SceneManager.LoadScene(levels[currentLevel]);
	}

	public void NextLevel() {
		audioSrc.PlayOneShot(aWinLevel);
		commonUI.SendMessage("LevelOver");
	}

	void UpdateGame() {
		//Check Game Over
		if( flyingTimer >= maxFlyingTime &&
		    currentBalls <= 0 &&
		    state != GameStates.WON)
		{
			state = GameStates.GAMEOVER;
			if(_gameParams != null)
			{
				_gameParams.HasWon = false;
			}
			commonUI.SendMessage("GameOver");
		}

		// New throw?
		if (!isFlying &&!isPowering && !commonUI.IsMouseOverGUI && !commonUI.exitScreen.activeSelf) {
			UpdateDirectionData();
			if(Input.GetKey(KeyCode.Mouse0) && !commonUI.helpScreen.activeSelf && !IsPointOverGameObject())
			{
				isPowering = true;
			}
		}

		// Powering
		if (isPowering) {
			// The sine keeps the aim point between ±powerRange; starting at -0.2 it peaks after
			// (1.571 + 0.2) / 0.63 ≈ 2.8 s.
			powerupTime += Time.deltaTime * powerspeed;
			aimPos.transform.position = aimPosStart + Vector3.up * (powerRange * (Mathf.Sin(powerupTime)));

			UpdateDirectionData();
			// The arrow is hidden on release even when the open exit screen prevents the throw.
			if(!Input.GetKey(KeyCode.Mouse0))
			{
				arrow.SetActive(false);
				if(!commonUI.exitScreen.activeSelf)
				{
					ThrowBall();
				}
				isPowering = false;
			}
		}

		// Flying
		if (isFlying) {
			if(amountOfBalls != null)
			{
				UpdateBallCount();
			}
			flyingTimer += Time.deltaTime;
			// After 5 s in flight the ball is reset if any remain; with none left the game over
			// check above takes over.
			if (flyingTimer > maxFlyingTime && currentBalls > 0) {
				resetBall();
			}
		}

		//Direct arrow
		if(direction != Vector3.zero)
		{
			arrow.transform.forward = direction;
		}
	}

	private bool IsPointOverGameObject()
	{
		if(Input.touchCount > 0)
		{
			return EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
		}
		else{
			return EventSystem.current.IsPointerOverGameObject();
		}
	}

	private void UpdateDirectionData()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The pointer ray meets a plane through the aim point facing along z, giving a world
		// target at the aim point's depth.
		Plane aimPosPlane = new Plane(Vector3.back, aimPos.transform.position);
		float distance;
		aimPosPlane.Raycast(ray, out distance);
		// This local hides the public target field, which is left unchanged.
		var target = ray.origin + (ray.direction * distance);
		var flatTarget = target;
		// Flattening to the aim point's height makes the throw's vertical angle come from the
		// powered aim height, not from the pointer.
		flatTarget.y = aimPos.transform.position.y;
		direction = (flatTarget - startPos.transform.position).normalized;
		
	}

	public void ThrowBall() {
		// Decremented before the ball lands, so the count excludes the ball now in flight.
		currentBalls--; //Decrement Balls on Throw
		ball.GetComponent<Collider>().enabled = true;
		if(blocker != null)
        {
			Physics.IgnoreCollision(blocker.GetComponent<BoxCollider>(), ball.GetComponent<CapsuleCollider>());
		}
		ball.GetComponent<Rigidbody>().useGravity = true;
		// direction is normalized, so force alone sets the impulse size.
		ball.GetComponent<Rigidbody>().AddForce(direction * force, ForceMode.Impulse);
		isFlying = true;
		flyingTimer = 0;
		audioSrc.PlayOneShot(aThrowBall);
	}

	public void HitCan(BBCan can, Collision col) {
		//Handle Bonus Blikjes
		if(can.myType == BBCan.type.bonus)
		{
			// The multiplier rises on each bonus hit even when no ball is added.
			scoreMultiplier++;
			if(TryAddBall(can.GetBonusBall()))
			{
				AddExtraBall(col);
			    audioSrc.PlayOneShot(aBonus);
			}		
			
		}
		if (can.myType == BBCan.type.explode)
        {
			AddExplosion(col);
        }
		
		// The random shift adds to the current pitch, so it accumulates across hits.
		audioFx.pitch += UnityEngine.Random.Range(-0.2f, 0.2f);
		// Explosion cans have their own sound in AddExplosion.
		if (can.myType != BBCan.type.explode)
        {
			audioFx.PlayOneShot(aHitCan);
		}
	}

	private bool TryAddBall(int amount)
	{
		if(amount > 0 && currentBalls < maxBalls)
		{
			// The full amount is added only if it fits; otherwise one ball is added, e.g. 3 + 1
			// gives 4, but 4 + 3 would exceed 5 and gives 5.
			currentBalls += currentBalls + amount <= maxBalls ? amount : 1;
			if(amountOfBalls == null)
			{
				UpdatePreviewBalls();
			}
			else
			{
				UpdateBallCount();
			}
			return true;
		}
		return false;
	}

    public void AddExplosion(Collision col)
    {
		// With no contacts, FirstOrDefault yields a default contact whose point is the origin.
		var hitPos1 = col.contacts.FirstOrDefault().point;
        for (int i = 0; i < cans.Count; i++)
        {
            GameObject c = cans[i];
			if(c != null)
			{
				// Every remaining can gets an impulse away from the hit point within a radius of
				// 3.
				c.GetComponent<Rigidbody>().AddExplosionForce(force, hitPos1, 3f, 0f, ForceMode.Impulse);
			} 
		}
		var newExplosionFx = (GameObject)Instantiate(explosion, hitPos1 - Vector3.forward/2f, explosion.transform.rotation);
		if(newExplosionFx != null)
		{
			// Grows 15x over explosionFxTime, then iTween calls SlowMoExplosion on this object by
			// name, so renaming it breaks the chain.
			iTween.ScaleTo(newExplosionFx, iTween.Hash("scale", newExplosionFx.transform.localScale * 15f, "time", explosionFxTime, "easetype", iTween.EaseType.linear,
				"oncomplete", "SlowMoExplosion", "oncompletetarget", gameObject, "oncompleteparams", newExplosionFx));
		}
		// The integer Range excludes its upper bound, so any clip in the array can be picked.
		audioSrc.PlayOneShot(aExplosions[UnityEngine.Random.Range(0, aExplosions.Length)]);
    }

	public void AddExtraBall(Collision col)
	{
		var hitPos1 = col.contacts.FirstOrDefault().point;
		// Spawned half a unit along negative z from the contact point.
		var newBonusBall = (GameObject)Instantiate(ExtraBall, hitPos1 - Vector3.forward/2f, ExtraBall.transform.rotation);
		if(newBonusBall != null)
		{
			iTween.ScaleTo(newBonusBall, iTween.Hash("scale", newBonusBall.transform.localScale * 15f, "time", explosionFxTime, "easetype", iTween.EaseType.linear,
				"oncomplete", "SlowMoExtraball", "oncompletetarget", gameObject, "oncompleteparams", newBonusBall));
		}
	}

	private void SlowMoExplosion(GameObject toSlowmo)
	{
		// A slower 1.2x swell over one second, then DestroyObject removes the effect.
		iTween.ScaleTo(toSlowmo, iTween.Hash("scale", toSlowmo.transform.localScale * 1.2f, "time", 1f, "easetype", iTween.EaseType.easeOutQuad,
			"oncomplete", "DestroyObject", "oncompletetarget", gameObject, "oncompleteparams", toSlowmo));
	}

	private void SlowMoExtraball(GameObject toSlowmo)
	{
		// Same as SlowMoExplosion but lasting two seconds.
		iTween.ScaleTo(toSlowmo, iTween.Hash("scale", toSlowmo.transform.localScale * 1.2f, "time", 2f, "easetype", iTween.EaseType.easeOutQuad,
			"oncomplete", "DestroyObject", "oncompletetarget", gameObject, "oncompleteparams", toSlowmo));
	}

	/// <summary>
	/// Called by iTween through its string name, for both explosion and bonus effects.
	/// </summary>
	private void DestroyObject(GameObject extraball)
	{
		Destroy(extraball);
	}
}
