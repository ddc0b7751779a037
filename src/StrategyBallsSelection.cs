/*
 * Spins a marker and, while the game script has a selectedField, shows it just above that field;
 * otherwise its renderer is hidden.
 */
using UnityEngine;

public class StrategyBallsSelection : MonoBehaviour {

	StrategyBallsDominationGame gameScript;

	void Start () {
		
		gameScript = GameObject.Find("game").GetComponent<StrategyBallsDominationGame>();

	}
	
	void Update () {
	
		transform.Rotate(0, -250 * Time.deltaTime, 0);

		if (gameScript.selectedField != null)
		{
			GetComponent<Renderer>().enabled = true;
			
			Vector3 pos = gameScript.selectedField.transform.position;
			pos.y += 0.51f;
			
			transform.position = pos;
		}
		else
		{
			GetComponent<Renderer>().enabled = false;
		}
	}
}
