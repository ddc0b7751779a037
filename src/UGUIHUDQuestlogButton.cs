/*
 * Shows the quest indicator and counter only while at least one quest is active, with the count in
 * the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIHUDQuestlogButton : MonoBehaviour
{
  public GameObject questlogIndicator;
  public Text questCounter;

  public void UpdateCounter()
  {
    var activeQuests = GameController.Story.QuestMan.ActiveQuestCount;
    questlogIndicator.SetActive(activeQuests > 0);
    questCounter.gameObject.SetActive(activeQuests > 0);
    questCounter.text = activeQuests.ToString();
  }
}
