/*
 * Shows score texts and selection highlights indexed 0 to 3 as Red, Blue, Yellow, Green. Awake
 * hides every score panel and highlight; ActivateColor reveals one colour's panel, and SelectColor
 * leaves exactly one highlight on.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrategyBallsUI : MonoBehaviour {
	private enum BallColors {Red = 0, Blue = 1, Yellow = 2, Green = 3};
	public Text[] scores;
	public Image[] selected;

	void Awake () {

		foreach ( var score in scores ) {
			score.text = "0";
			score.transform.parent.gameObject.SetActive(false);
		}
		DeselectAll();
	}

	void DeselectAll() {

		foreach ( var image in selected ) {
			image.gameObject.SetActive(false);
		}
	}

	public void ActivateColor( int color ){
		
		scores[color].transform.parent.gameObject.SetActive(true);
		
	}

	public void SelectColor( int color ) {
		DeselectAll();
		selected[color].gameObject.SetActive(true);
	}

	public void SetScore( int color, int score ) {
		scores[color].text =  string.Format("{0}", score);
	}
}
