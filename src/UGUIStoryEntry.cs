/*
 * Sends this entry's name, its story id, to the StoryPanel's start handler.
 */
using UnityEngine;

public class UGUIStoryEntry: MonoBehaviour {

    public void OnBuyClick()
    {
		GameObject storyPanel = GameObject.Find ("StoryPanel");
		storyPanel.GetComponent<UGUIStoryController>().OnStoryStartClicked(this.gameObject.name);
    }
}
