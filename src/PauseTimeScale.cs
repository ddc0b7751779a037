/*
 * An OnClick message or TogglePause toggles the time scale; 0 becomes 1, and any other value
 * becomes 0.
 */
using UnityEngine;

[System.Obsolete("This should not be used anymore",true)]
public class PauseTimeScale : MonoBehaviour
{
	void OnClick()
	{
		if(Time.timeScale == 0) Time.timeScale = 1;
		else Time.timeScale = 0;
	}

	public void TogglePause()
	{
		if(Time.timeScale == 0) Time.timeScale = 1;
		else Time.timeScale = 0;
	}

}
