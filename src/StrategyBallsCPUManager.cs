using UnityEngine;
using System.Collections.Generic;

using Lornevel;

/// <summary>
/// Computer player: after a one-second pause picks the empty field that scores best, then the own
/// field to reach it from.
/// </summary>
public class StrategyBallsCPUManager : MonoBehaviour {	
	StrategyBallsDominationGame gameScript;
	StrategyballsDominationField fieldScript;

	public int scoreOwn;
	private GameObject[] allEmpty;
	private GameObject[] allPlayer;
	private List<GameObject> allPosMoves = new List<GameObject>();
	private GameObject bestMove;
	private int bestScore;
	private GameObject bestMoveField;
	private int bestMoveScore;
	public bool play;
	public int scoreOther;


	float timer;

	// Use this for initialization
	void Start () {
		gameScript = GameObject.Find("game").GetComponent<StrategyBallsDominationGame>();
		// Start value below any reachable field score so the first candidate always wins.
		bestMoveScore = -1000;
	}
	
	// Update is called once per frame
	void Update () {
		if(play){
			if(gameScript != null){
				if(timer < 1){
					timer = timer + 1 * Time.deltaTime;
				}else{
					timer = 0;
					play = false;
					FindMove ();
				}
			}
		}
	}

	public void ResetCPU(){
		//if running multiple simulations run ResetCPU() and FindMove();

		allEmpty = new GameObject[0];
		allPlayer = new GameObject[0];
		allPosMoves.Clear();
		bestMove = null;
		// bestScore is never reset by FindMove itself, so repeat calls compare against earlier
		// turns unless ResetCPU runs first.
		bestScore = 0;		
		bestMoveField = null;
		bestMoveScore = -1000;
	}

	public void FindMove(){
		//scoring ai only takes scores into account for own and others
        
		//get empty fields
		GetEmptyFields();

		//get player colored fields
		GetPlayerFields();

		//find best move that scores best
		FindBestMove(GetPossibleMoves());

		//finds the best way to take the new field that ai selected.
		FindBestField (bestMove);

		//play turn
		PlayMove(bestMove, bestMoveField);
	}

	public void FindBestMove(List<GameObject> l){
		for (int i = 0;i < l.Count;i++) {
			GameObject item = l[i];

			fieldScript = item.GetComponent<StrategyballsDominationField>();
			int fieldOwn = fieldScript.GetOwn(gameScript.turn);
			int fieldOther = fieldScript.GetOther();

			// With ">=" ties go to the last candidate in list order.
			int score = fieldOwn * scoreOwn + fieldOther * scoreOther;
			if(score >= bestScore){
				bestScore = score;
				bestMove = item;
			}
		}
	}

	public void FindBestField(GameObject movefield){
		List<GameObject> twoFieldDistance = new List<GameObject>();
		List<GameObject> oneFieldDistance = new List<GameObject>();
		float dis;
		int score;
		int own;
		GameObject bestField = null;

		foreach (GameObject field in allPlayer) {
			dis = CheckDistance(movefield,field);
			// About one field apart means a copy move, about two means a jump; the bands leave a
			// gap so rounding never counts a field in both.
			if( dis >= 0.95 && dis < 1.45){
				oneFieldDistance.Add(field);
			}else if (dis >= 1.95 && dis < 2.85){
				twoFieldDistance.Add(field);
			}
		}

		if(twoFieldDistance.Count > 0){
			foreach(GameObject item in twoFieldDistance){
				own = item.GetComponent<StrategyballsDominationField>().GetOwn(gameScript.turn);
				// Jumping leaves the source empty, so own neighbours there count against it.
				score = own * -10;
				own = item.GetComponent<StrategyballsDominationField>().GetEmpty();
				score = score + (own * 50);
				own= item.GetComponent<StrategyballsDominationField>().GetOther();
				score = score + (own * -20);
				if(score > bestMoveScore){
					bestMoveScore =score;
					bestField = item;
				}
			}
		}
		
		if(oneFieldDistance.Count > 0){
			foreach(GameObject item in oneFieldDistance){
				own = item.GetComponent<StrategyballsDominationField>().GetOwn(gameScript.turn);
				// Copying keeps the source, so fields next to own pieces are favoured strongly.
				score = own * 150;
				own = item.GetComponent<StrategyballsDominationField>().GetEmpty();
				score = score + (own * 50);
				own= item.GetComponent<StrategyballsDominationField>().GetOther();
				score = score + (own * -20);			
				if(score > bestMoveScore){
					bestMoveScore =score;
					bestField = item;
				}
			}
		}


		bestMoveField = bestField;
	}

	public void PlayMove(GameObject bm, GameObject bmf){
		gameScript.selectedField = bmf;
		// Runs the move as the target field, as a human click would.
		bm.GetComponent<StrategyballsDominationField>().IsValid();
	}

	public void GetPlayerFields(){
		//Creates an array out of all color fields 
		allPlayer = GameObject.FindGameObjectsWithTag(SelectTag(gameScript.turn));
	}

	public void GetEmptyFields(){
		//Creates an array out of all empty closed fields
		allEmpty = GameObject.FindGameObjectsWithTag("empty");
	}

	public List<GameObject> GetPossibleMoves(){
		//gets all moves that can be played in this field (up to 2 tiles away)
		
		List<GameObject> l = new List<GameObject>();
		bool filterdTrue;
		foreach (GameObject pla in allPlayer) {
			foreach (GameObject empt in allEmpty) {
				filterdTrue = false;
				float d = CheckDistance(pla,empt);
				// Any empty field within two steps of an own piece is a candidate; each field is
				// kept once.
				if(d >= 0.95 && d < 2.85){
					filterdTrue = FilterMoves(l, empt);
					if(filterdTrue == false){
						l.Add(empt);
					}
				}
			}
		}
        
		//returns all free neighbours of a color
		return l;
	}

	public bool FilterMoves(List<GameObject> l, GameObject g){
		//filter double values from list
		int c = l.Count;
		if(c > 0){
			foreach (GameObject p in l) {
				if(g == p){
					return true;
				}
			}
			return false;
		}else{
			return false;
		}
	}

	public static float CheckDistance(GameObject fieldA , GameObject fieldB){
		return Vector3.Distance(fieldA.transform.position, fieldB.transform.position);
	}

	public string SelectTag(int turn){
		// Unknown turns map to "empty"; this list covers six colours while the field's own list
		// covers four.
		string selectedTag = "empty";
		switch(turn){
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
		case 5:
			selectedTag = "Orange";
			break;		
		case 6:
			selectedTag = "Black";
			break;				
		}
		return selectedTag;
	}
}
