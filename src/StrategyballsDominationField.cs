/*
 * One tile of a board game in which coloured balls spread by copying to an adjacent tile or
 * jumping two tiles away, converting neighbouring opponent balls. Each tile's colour index, with 0
 * for empty, sets its material and tag every frame, and the rest of the code finds tiles by colour
 * through those tags. A click on an owned tile selects it and marks the empty tiles it can reach;
 * a click on an empty tile then calls IsValid to make the move. The landing ball later calls
 * Change, which converts neighbours and passes the turn.
 */
using UnityEngine;

public class StrategyballsDominationField : MonoBehaviour {

	public GameObject fieldObject;
	public GameObject ballPrefab;
	public int fieldColor;
	public Material[] fieldMaterial;
	public Material[] ballMaterial;

	public string[] tags;

	public enum PlayerType{empty,Red,Blue,Yellow,Green,Orange,Black};
	public PlayerType player;

	StrategyBallsDominationGame gameScript;
	StrategyBallsBall ballScript;

	public AnimationCurve bally;
	
	public float counter;

	void Start () {
		gameScript = GameObject.Find("game").GetComponent<StrategyBallsDominationGame>();
		// The colour comes from the enum order, which indexes the tags and material arrays.
		fieldColor = (int)player;

		// A coloured tile at start registers its colour as in play; the UI slot index skips empty,
		// hence the minus one. Every colour other than 1 is flagged as CPU-controlled.
		if(fieldColor != 0 ){
			gameScript.ui.ActivateColor(fieldColor - 1);			
			gameScript.playersInGame[fieldColor] = true;
			gameScript.drawScore[fieldColor] = true;
			if(fieldColor != 0 && fieldColor != 1){
				gameScript.cpuPlayer[fieldColor] = true;
			}
		}

		if(fieldObject == null && fieldColor != 0){
			CreateBall();
		}
	}

	void Update () {
		gameObject.GetComponent<Renderer>().material = fieldMaterial[fieldColor];
		gameObject.tag = tags[fieldColor];
	}
	
	
	void ChangeTag () {
		gameObject.tag = tags[fieldColor];
	}

	void OnMouseUp(){			

		// Clicks are ignored while the game is over or suspended, and on tiles whose colour index
		// is flagged in cpuPlayer.
		if(!gameScript.IsGameOver && !gameScript.IsSuspended && !gameScript.cpuPlayer[fieldColor]){
			// Because && binds tighter than ||, this accepts the current player's own tile, or an
			// empty tile once some tile is selected.
			if(gameScript.turn == fieldColor ||gameScript.selectedField != null && fieldColor == 0 ){
				if(gameScript.selectedField == null){
					if(fieldColor != 0){
						gameScript.selectedField = gameObject;
						DestroySelected();
						CreateSelected();						
					}
				}else if(gameScript.selectedField != null && fieldColor == 0){
					//select one move if multiple moves are possible
					IsValid();
				}else if(gameScript.selectedField != null && fieldColor == gameScript.turn){
					//checking if selection is other field then selected one
					gameScript.selectedField = gameObject;
					DestroySelected();
					CreateSelected();					
				}
			}
		}

	}

	/// <summary>
	/// Spawns this tile's ball above its x and z position at the fixed height 0.85, coloured by the
	/// tile.
	/// </summary>
	public void CreateBall(){
		Vector3 newPos = gameObject.transform.position;

		newPos.y = 0.85f;

		GameObject go = Instantiate(ballPrefab,newPos,Quaternion.identity)as GameObject;
		go.GetComponent<Renderer>().material = ballMaterial[fieldColor];
		fieldObject = go;
		go.GetComponent<StrategyBallsBall>().ballField = gameObject;
	}

	static float CheckDistance(GameObject fieldA , GameObject fieldB){
		return Vector3.Distance(fieldA.transform.position, fieldB.transform.position);
	}

	/// <summary>
	/// Copy move: the ball on this tile stays, and a new ball jumps from this tile to endField,
	/// which becomes its field.
	/// </summary>
	public void Replicate(GameObject endField){	
		Vector3 newPos = gameObject.transform.position;

		newPos.y = 0.85f;

		GameObject go = Instantiate(ballPrefab,newPos,Quaternion.identity)as GameObject;
		go.GetComponent<Renderer>().material = ballMaterial[fieldColor];
		ballScript = go.GetComponent<StrategyBallsBall>();
		ballScript.endObject = endField;
		ballScript.startObject = gameObject;
		ballScript.jumpSpeed = 5;
		ballScript.jump = true;
		ballScript.ballField = endField;
	}	
	
	/// <summary>
	/// Jump move: the existing ball leaves this tile, which drops its reference; IsValid has
	/// already set this tile's colour to 0.
	/// </summary>
	public void BallJump(GameObject jumpField){
		ballScript = fieldObject.GetComponent<StrategyBallsBall>();				
		ballScript.startObject = gameObject;
		ballScript.endObject = jumpField;
		ballScript.jumpSpeed = 5;
		ballScript.jump = true;
		fieldObject = null;
		ballScript.ballField = jumpField;
	}

	/// <summary>
	/// Called on the target tile. A distance from 0.95 to 1.45 counts as adjacent and copies; 1.95
	/// to 2.85 counts as two away and moves the ball. Other distances make no move and keep the
	/// selection. With tiles one unit apart, a diagonal at about 1.41 is adjacent, while 2, 2.24
	/// and 2.83 are two away. The target takes the source colour and tag at once, so tag searches
	/// see it before the ball lands.
	/// </summary>
	public void IsValid(){
		if(fieldColor == 0){
			float dis = CheckDistance(gameObject,gameScript.selectedField);
			if( dis >= 0.95 && dis < 1.45){
				fieldColor = gameScript.selectedField.GetComponent<StrategyballsDominationField>().fieldColor;
				gameObject.tag = tags[fieldColor];
				gameScript.selectedField.GetComponent<StrategyballsDominationField>().Replicate(gameObject);				
				gameScript.selectedField = null;
				gameScript.PlayJump();
				DestroySelected();				
			}else if(dis >= 1.95 && dis < 2.85){
				fieldColor = gameScript.selectedField.GetComponent<StrategyballsDominationField>().fieldColor;
				gameObject.tag = tags[fieldColor];
				gameScript.selectedField.GetComponent<StrategyballsDominationField>().fieldColor = 0;				
				gameScript.selectedField.GetComponent<StrategyballsDominationField>().BallJump(gameObject);
				gameScript.selectedField = null;
				gameScript.PlayJump();
				DestroySelected();
			}
		}else if(fieldColor == gameScript.turn){
			gameScript.selectedField = gameObject;
		}else{
			gameScript.selectedField = null;
			DestroySelected();
		}

	}

	/// <summary>
	/// Converts every adjacent coloured tile of a different colour and recolours its ball directly.
	/// It plays the change sound only if something converted, then passes the turn in either case.
	/// </summary>
	public void Change(){
		
		bool change = false;
		//find all available fields
		StrategyballsDominationField[] allFields = FindObjectsOfType<StrategyballsDominationField>();
		foreach (StrategyballsDominationField field in allFields) {
			
			//calculate distance between two fields
			float dis = CheckDistance(gameObject,field.gameObject);
			if( dis >= 0.95 && dis < 1.45){
				
				//fields in range
				if(field.fieldColor != fieldColor && field.fieldColor != 0 ){
					field.fieldColor = fieldColor;
					field.ChangeTag();

					// Coloured neighbours are expected to hold their ball in fieldObject here.
					GameObject g = field.fieldObject;
					g.GetComponent<Renderer>().material = ballMaterial[fieldColor];
					change = true;
				}
			}
		}
		if(change){
			gameScript.PlayChange();
		}
		gameScript.SwitchPlayer();
	}

	/// <summary>
	/// Returns true as soon as any empty tile lies in either move band, meaning this tile has at
	/// least one legal move.
	/// </summary>
	public bool CheckFieldMove(){
		StrategyballsDominationField[] allFields = FindObjectsOfType<StrategyballsDominationField>();
		foreach (StrategyballsDominationField field in allFields) {
			if(field.fieldColor == 0){
				//calculate distance between two fields
				float dis = CheckDistance(gameObject,field.gameObject);
				if( dis >= 0.95 && dis < 1.45 || dis >= 1.95 && dis < 2.85){
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Counts adjacent coloured tiles that do not belong to the player whose turn it is.
	/// </summary>
	public int GetTakes(){
		StrategyballsDominationField[] allFields = FindObjectsOfType<StrategyballsDominationField>();
		int take = 0;
		foreach (StrategyballsDominationField field in allFields) {
			if(field.fieldColor != 0 && field.fieldColor != gameScript.turn){
				//calculate distance between two fields
				float dis = CheckDistance(gameObject,field.gameObject);
				if( dis >= 0.95 && dis < 1.45){
					take++;
				}
			}
		}
		return take;
	}
    

	/// <summary>
	/// Counts adjacent tiles tagged with the given player's colour, so it relies on tags, which
	/// Update refreshes every frame and IsValid and ChangeTag set immediately.
	/// </summary>
	public int GetOwn(int player){
		string cTag;
		GameObject[] allPlayerFields;
		int take = 0;
		
		cTag = SelectTag(player);
		allPlayerFields = GameObject.FindGameObjectsWithTag(cTag);
		foreach( GameObject field in allPlayerFields) {

			//calculate distance between two fields
			float dis = CheckDistance(gameObject,field);
			if( dis >= 0.95 && dis < 1.45){
				take++;
			}
		}
		
		return take;
	}

	public int GetEmpty(){
		GameObject[] allEmptyFields;
		
		float dis;
		int take = 0;

		allEmptyFields = GameObject.FindGameObjectsWithTag("empty");

		foreach(GameObject field in allEmptyFields) {
			dis = CheckDistance(field,gameObject);
			if( dis >= 0.95 && dis < 1.45){
				take++;
			}
		}

		return take;
	}

	/// <summary>
	/// Counts adjacent tiles whose tag is neither "empty" nor the current player's, so all opponent
	/// colours together.
	/// </summary>
	public int GetOther(){
		StrategyballsDominationField[] allFields = FindObjectsOfType<StrategyballsDominationField>();
		float dis;
		int take = 0;
		string other = SelectTag(gameScript.turn);

		foreach (StrategyballsDominationField field in allFields) {
			if(field.gameObject.tag != "empty" && field.gameObject.tag != other){
				dis = CheckDistance(gameObject,field.gameObject);
				if( dis >= 0.95 && dis < 1.45){
					take++;
				}
			}
		}
		return take;
	}

	/// <summary>
	/// Maps colours 1 to 4 to tags; any other value returns "empty".
	/// </summary>
	public string SelectTag(int player){
		string selectedTag = "empty";
		switch(player){
		case 1:
			selectedTag = "Red";
			break;
		case 2:
			selectedTag = "Blue";
			break;
		case 3:
			selectedTag = "Yellow";
			break;
		case 4:
			selectedTag = "Green";
			break;       	
		}
		return selectedTag;
	}

	/// <summary>
	/// Removes every move marker in the scene, found by the "SP" tag.
	/// </summary>
	public void DestroySelected(){
		GameObject[] selectedFields = GameObject.FindGameObjectsWithTag("SP");
		foreach (GameObject p in selectedFields) {
			Destroy(p);
		}
	}
	/// <summary>
	/// Places a marker from gameScript.pm just above each empty tile within either move band;
	/// positions are collected first and the markers instantiated afterwards.
	/// </summary>
	public void CreateSelected(){
		System.Collections.Generic.List<Vector3> v = new System.Collections.Generic.List<Vector3>();
		float dis;
		GameObject[] allEmptyFields;

		allEmptyFields = GameObject.FindGameObjectsWithTag("empty");
		
		foreach(GameObject field in allEmptyFields) {
			dis = CheckDistance(field,gameObject);
			if( dis >= 0.95 && dis < 2.85){
				v.Add(field.transform.position);
			}
		}
		foreach (var obj in v) {
			Instantiate(gameScript.pm, obj + new Vector3(0, 0.51f,0), Quaternion.identity);
		}
		
	}
}
