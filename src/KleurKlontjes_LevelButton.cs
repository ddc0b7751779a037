/*
 * Level-select button. On start it registers with the controller, which then sets its stars or
 * lock, and a click on an unlocked button loads its level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class KleurKlontjes_LevelButton : MonoBehaviour
{
	public Text levelLabel;

	public int index;

	private KleurKlontjes_Controller controller;

	private string targetLevel;

	public GameObject Star1;

	public GameObject Star2;

	public GameObject Star3;

	public GameObject Lock;

	private bool isLocked = false;

	void Start()
	{
		controller = GameObject.Find("Controller").GetComponent<KleurKlontjes_Controller>();
        targetLevel = "KleurKlontjes_" + index + "_2D";
		levelLabel.text = index.ToString();
		controller.RegisterButton(this);
	}

	public void SetScore(int score, bool locked)
	{
		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		Lock.SetActive(false);
		levelLabel.gameObject.SetActive(true);

		// A locked button shows only its lock and hides its number; otherwise a score of 1 to 3
		// shows that many stars, and any other score shows none.
		if (locked)
		{
			Lock.SetActive(true);
			levelLabel.gameObject.SetActive(false);
			isLocked = true;
			return;
		}

		switch (score)
		{
			case 1:
				Star1.SetActive(true);				
				break;

			case 2:
				Star1.SetActive(true);
				Star2.SetActive(true);
				break;

			case 3:
				Star1.SetActive(true);
				Star2.SetActive(true);
				Star3.SetActive(true);
				break;
		}
	}

	public void OnClick()
	{
		if (!isLocked)
		{
			Debug.Log("Trying to load " + targetLevel);			
			controller.LoadLevel(targetLevel);
			// The index is set after the load call, which does not finish loading within the call,
			// so the new scene still sees it.
			controller.currentLevelIndex = index;
		}
	}
}
