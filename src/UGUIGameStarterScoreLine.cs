/*
 * Displays one highscore row of rank, name and score texts. All three are coloured with a per-row
 * default or the active-user colour. While IsLastUpdated is true, a coroutine toggles them with
 * blinkColor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UGUIGameStarterScoreLine : MonoBehaviour {
	public Text number;
	public Text score;
	public Text text;
    public Color activeUserColor;
    private bool isActiveUser = false;
	private bool isLastUpdated = false;
	public Color blinkColor;
	public float secondsBetweenBlink = 0.25f;

	private Color defaultColor;
	
	public bool IsActiveUser {
		get {
            return isActiveUser;
		}
		set {
			isActiveUser = value;
			ApplyDefaultColor();
		}
	}
	
	public bool IsLastUpdated {
		get {
			return isLastUpdated;
		}
		set {
			bool restart = false;
			// The blink coroutine starts only on a change from false to true, so setting true
			// again does not start a second loop.
			if(value && isLastUpdated != value) {
				restart = true;
			}
			isLastUpdated = value;
			if(restart) {
				StartCoroutine(DoBlink());
			}
		}
	}

	public Color DefaultColor {
		get {
			return isActiveUser ? activeUserColor : defaultColor;
		}
	}
	
	private void Awake() {
		// Captures the number text's inspector colour as the non-highlight default for all three
		// texts.
		defaultColor = number.color;
	}

	public void SetValues(int rank, string username, int points) {
		number.text = rank.ToString();
		text.text = username;
		score.text = points.ToString();
	}
	public void Reset() {
		number.text = string.Empty;
		text.text = string.Empty;
		score.text = string.Empty;
		// Clearing IsLastUpdated first lets the running blink loop end at its next check.
		// IsActiveUser then restores the default colours.
		IsLastUpdated = false;
		IsActiveUser = false;
	}

	private IEnumerator DoBlink() {
		// Every secondsBetweenBlink seconds (0.25 by default), each text swaps between
		// DefaultColor and blinkColor.
		while(isLastUpdated) {
			Blink();
			yield return new WaitForSeconds(secondsBetweenBlink);
		}
	}
	
	private void Blink() {
		number.color = number.color == DefaultColor ? blinkColor : DefaultColor;
		text.color = text.color == DefaultColor ? blinkColor : DefaultColor;
		score.color = score.color == DefaultColor ? blinkColor : DefaultColor;
	}
	
	private void ApplyDefaultColor() {
		number.color = DefaultColor;
		text.color = DefaultColor;
		score.color = DefaultColor;
	}
}
