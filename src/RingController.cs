using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared state for the ring games: the tries, save points, ring guides and a hint box that slides
/// in and out.
/// </summary>
public class RingController : MonoBehaviour
{
	public enum MessageBoxStates
	{
		START,
		SECURE,
		DANGER,
		HIT,
		END,
		GAMEOVER
	}

	/// <summary>
	/// World y of the hint box when off screen and on screen. Every slide tween uses moveSpeed as
	/// its duration in seconds.
	/// </summary>
	protected static readonly float yPositionMessageboxHidden = -1.5f;
	protected static readonly float yPositionMessageboxVisible = -0.65f;
	protected static readonly float rotationSpeed = 2f;
	protected static readonly float moveSpeed = 1f;  

	public MessageBoxStates state;
	public Text triesText;
	public Text hintTitleText;
	public Text hintBodyText;
	public GameObject ring;
	public GameObject tire;
	public GameObject messageBox;
	public GameObject green;
	public GameObject orange; 

	public int currentSavePoint;
	public Vector3 savePoint;
	public bool hitSnake;  //false -> no collision with snake
	public GameObject[] savePoints;
	public GameObject snakeHead;
	public int amountOfTries;
	public bool ringInSavePoint;
	public CommonPanelController commonUi;
	public GameObject closestGameObject;  //closest "RingGuide" gameobject
	public float distanceFromSnake;

	public bool movingAllowed;  //false = disable dragging the object - true = dragging gameobject
	public bool mouseCursorOnRing;

	private EarringGameParams _gameParams;

	/// <summary>
	/// Startup state: three tries, save point 0 current, dragging on, box showing the start text.
	/// </summary>
	public virtual void Start () 
	{
		_gameParams = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as EarringGameParams;
		if (_gameParams == null){
			_gameParams = new EarringGameParams();
		}
		commonUi.EndGameSceneParams = _gameParams;
		mouseCursorOnRing = false;
		state = MessageBoxStates.START;
		currentSavePoint = 0;
		GameObject savePoint1 = savePoints[currentSavePoint];
		savePoint = savePoint1.transform.position;
		hitSnake = false;
		ringInSavePoint = true;
		movingAllowed = true;
		amountOfTries = 3;
		distanceFromSnake = 0f;
		hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_start");
		hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_start2");
		GetClosestRingGuide();
		// Called after amountOfTries is set, so the tries UI shows 3.
		UpdateAmountOfTries();
		//start button in common UI inactive
		if (!commonUi.inGameByDefault)
		{
			return;
		}
		if (_gameParams != null){
			if (_gameParams.IsStoryGame){
				ring.SetActive(true);
			} else {
				tire.SetActive(true);
				ring.SetActive(false);
				ring = tire;
			}
		} else {
			tire.SetActive(true);
			ring = tire;
		}
	}

	/// <summary>
	/// Picks the first save point whose collider bounds hold the ring. Overlapping zones resolve to
	/// the lowest index, and outside every zone currentSavePoint keeps its last value.
	/// </summary>
	private void Update () {
		ringInSavePoint = false;
		for (int i = 0; !ringInSavePoint && i < savePoints.Length; i++)
		{
			GameObject aSavePoint = savePoints[i];
			if (aSavePoint.GetComponent<Collider>().bounds.Contains(ring.transform.position))
			{
				ringInSavePoint = true;
				currentSavePoint = i;
			}
		}
	}

	//rotate the ring towards the closest guide
	public void ChangeRotation()
	{
		GetClosestRingGuide();
		ring.transform.rotation = Quaternion.Slerp(ring.transform.rotation, closestGameObject.transform.rotation, rotationSpeed * Time.deltaTime);
		// Locks the ring's z to the guide so the ring follows the path's depth while the player
		// drags only in x and y.
		ring.transform.position = new Vector3(ring.transform.position.x, ring.transform.position.y, closestGameObject.transform.position.z);
	}

	//get the closest gameobject to the ring
	public void GetClosestRingGuide()
	{
		// Distance is measured in the xy plane only. If no object is tagged RingGuide,
		// closestGameObject stays null and ChangeRotation throws.
		closestGameObject = GameObject.FindGameObjectWithTag("RingGuide");
		float index = -1;
		GameObject[] allGuides = GameObject.FindGameObjectsWithTag("RingGuide");
		foreach (GameObject aGuide in allGuides)
		{
			float distance = Vector3.Distance(new Vector3(ring.transform.position.x, ring.transform.position.y, 0), new Vector3(aGuide.transform.position.x, aGuide.transform.position.y, 0));
			if (index == -1 || distance < index){
				index = distance;
				closestGameObject = aGuide;
			}
		}	
	}

	//update the amount of tries in the UI
	protected virtual void UpdateAmountOfTries()
	{
		// Both non-zero branches use the same key. Zero or less shows the "no tries" text.
		if (amountOfTries > 1)
		{
			triesText.text = string.Format(Lornevel.Loca.TextLocalization.Get("ringgame_amountoftries"), amountOfTries); 
		}
		else if (amountOfTries == 1)
		{
			triesText.text = string.Format(Lornevel.Loca.TextLocalization.Get("ringgame_amountoftries"), amountOfTries) ;
		}
		else
		{
			triesText.text = Lornevel.Loca.TextLocalization.Get("ringgame_notries");
		}
	}

	//decrease the amount of tries with 1
	public void DecrementAmountOfTries()
	{
		// Not clamped. A further hit at 0 makes it negative, and derived UpdateAmountOfTries
		// overrides only react to 0..2.
		amountOfTries -= 1;
		UpdateAmountOfTries();
	}

	//change the amount of tries to a certain number
	public void SetAmountOfTries(int newAmountOfTries)
	{
		amountOfTries = newAmountOfTries;
		UpdateAmountOfTries();
	}

	//the game is over => end of the game
	public virtual void GameOver() 
	{
		RemoveMessageBox();
		_gameParams.HasBeenCancelled = false; 
		_gameParams.HasWon = false;
		commonUi.GameOver();
	}

	//set position of the ring
	public void SetRingPosition(Vector3 newPosition)
	{
		// Uses the current save point. The newPosition argument is ignored.
		GameObject save = savePoints[currentSavePoint];
		ring.transform.position = save.transform.position;
	}

	//return the save zone (gameobject) corresponding to the given index
	public GameObject GetSaveZone(int savePointIndex)
	{
		GameObject save = savePoints [savePointIndex];
		return save;
	}

	//hit the snake => update the message box to HIT
	public void HitSnake()
	{
		state = MessageBoxStates.HIT;
		RemoveMessageBox();
	}

	//enter the start point => update the message box to START
	public void OnEnterStart()
	{
		state = MessageBoxStates.START;
		RemoveMessageBox();
	}

	//enter the end point => end the game successfully
	public virtual void EndReached()
	{
		state = MessageBoxStates.END;
		RemoveMessageBox();
		_gameParams.HasBeenCancelled = false;
		_gameParams.HasWon = true;
		commonUi.GameWon();
	}

	//move the message box to the invisible position and change the text
	public void RemoveMessageBox()
	{
		float newY = yPositionMessageboxHidden;
		float timeToMove = moveSpeed;
		GameObject messageToMove = messageBox;
		Vector3 newPos = new Vector3(messageBox.transform.position.x, newY, messageBox.transform.position.z);
		// ChangeText is called on this object once the box is hidden, so hiding always leads to
		// re-showing it with the current state's text.
		iTween.MoveTo(messageToMove, iTween.Hash("position", newPos, "time", timeToMove, "easetype", iTween.EaseType.easeOutCirc, "oncomplete", "ChangeText", "oncompletetarget", gameObject));
	}

	//set the color of the message box to orange (danger)
	protected void SetOrange()
	{
		green.SetActive(false);
		orange.SetActive(true);
	}

	//set the color of the message box to green (normal)
	protected void SetGreen()
	{
		green.SetActive(true);
		orange.SetActive(false);
	}

	//change text according to state machine MessageBoxStates
	public virtual void ChangeText()
	{
		switch(state)
		{
		case MessageBoxStates.START:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_start");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_start2");
			SetGreen();
			break;
		case MessageBoxStates.DANGER:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_danger");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_danger2");
			SetOrange();
			break;
		case MessageBoxStates.SECURE:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_secure");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_secure2");
			SetGreen();
			break;
		case MessageBoxStates.END:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_win");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_win2");
			SetGreen();
			break;
		case MessageBoxStates.HIT:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_hit");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_hit2"); 
			SetOrange();
			break;
		case MessageBoxStates.GAMEOVER:
			hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_gameover");
			hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_gameover2"); 
			SetOrange();
			break;
		default:
			hintTitleText.text = "OOPS!";
			hintBodyText.text = "Sorry, something went wrong.";
			SetOrange();
			break;
		}
		ShowMessageBox();
	}

	//move the message box to the visible position
	public void ShowMessageBox()
	{
		float newY = yPositionMessageboxVisible;
		float timeToMove = moveSpeed;
		GameObject messageToMove = messageBox;
		Vector3 newPos = new Vector3(messageBox.transform.position.x, newY, messageBox.transform.position.z);
		// No oncomplete here, so showing the box does not loop back into ChangeText.
		iTween.MoveTo(messageToMove, iTween.Hash("position", newPos, "time", timeToMove, "easetype", iTween.EaseType.easeOutCirc));
	}

	//move the message box and change the text to secure
	public void EnteredSecureZone()
	{
		RemoveMessageBox();
		hitSnake = false;
	}

	//move the message box and change the text to danger
	public void dangerZoneEntered()
	{
		RemoveMessageBox();
	}

	//set the danger text and move the message box to the visible position
	private void OnEnterDangerZone()
	{
		hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_danger");
		hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_danger2");
		float timeToMove = moveSpeed;
		float newY = yPositionMessageboxVisible;
		GameObject messageToMove = messageBox;
		Vector3 newPos = new Vector3(messageBox.transform.position.x, newY, messageBox.transform.position.z);
		iTween.MoveTo(messageToMove, iTween.Hash("position", newPos, "time", timeToMove, "easetype", iTween.EaseType.easeOutCirc));
	}

	//set the secure text and move the message box to the visible position
	private void OnEnterSecureZone()
	{
		hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_secure");
		hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_secure2");
		float timeToMove = moveSpeed;
		float newY = yPositionMessageboxVisible;
		GameObject messageToMove = messageBox;
		Vector3 newPos = new Vector3(messageBox.transform.position.x, newY, messageBox.transform.position.z);
		iTween.MoveTo(messageToMove, iTween.Hash("position", newPos, "time", timeToMove, "easetype", iTween.EaseType.easeOutCirc));
	}

	//change the text of the message box to "danger"
	IEnumerator EditText()
	{
		yield return new WaitForSeconds(moveSpeed);
		hintTitleText.text = Lornevel.Loca.TextLocalization.Get("ringgame_danger");	
		hintBodyText.text = Lornevel.Loca.TextLocalization.Get("ringgame_danger2");
		float speed = moveSpeed;
		float step = speed * Time.deltaTime;
		Vector3 newPosition = new Vector3(messageBox.transform.position.x, -1, messageBox.transform.position.z);
		messageBox.transform.position = Vector3.MoveTowards(messageBox.transform.position, newPosition, step);
	}

	//change the position of the message box according to the distance
	public void ChangeMessageboxLocation(float distance)
	{
		// Moves at most moveSpeed per second toward the given y. It needs calling every frame to
		// reach it.
		float moveSpeed1 = moveSpeed * Time.deltaTime;
		Vector3 newPosition = new Vector3(messageBox.transform.position.x, distance, messageBox.transform.position.z);
		messageBox.transform.position = Vector3.MoveTowards(messageBox.transform.position, newPosition, moveSpeed1);
	}
}
