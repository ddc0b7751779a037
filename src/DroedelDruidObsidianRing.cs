/*
 * Shows the first N obsidian stones of the ring, where N is the count of completed conditions of
 * the obsidian collection quest, read at Start or on request.
 */
using UnityEngine;

public class DroedelDruidObsidianRing : MonoBehaviour
{
    [SerializeField] GameObject[] obsidianStones;

    private void Start()
    {
        SetTheNeededStonesActive();
    }

    public void SetTheNeededStonesActive()
    {
        int nbOfCompletedQuest = GameController.Story.QuestMan.GetQuest(QuestId.VA2_CollectTheObsidian).NbCompletedConditions;
        SetAmountOfStonesActive(nbOfCompletedQuest);
    }

    public void SetAmountOfStonesActive(int amountOfActiveStones)
    {
        if (amountOfActiveStones > obsidianStones.Length) Debug.LogWarning("You are requesting more stones than the amount of existing ones.");

        for (int i = 0; i < obsidianStones.Length; ++i)
        {
            // Stone i is active when i < N, so an N of 0 hides every stone.
            obsidianStones[i].SetActive(i < amountOfActiveStones);
        }
    }
}
