/*
 * Shows as many obsidian stones as the obsidian quest has completed conditions. It also moves the
 * druid to a spawn point found by name, in one of two forms. Shrunk to a fifth of his size, he
 * gets the panic trigger and the turning pot is hidden. At normal size, he gets the idle trigger
 * and the pot is shown.
 */
using UnityEngine;

public class DroedelDruidDelton : MonoBehaviour
{
    public GameObject[] obsidianStones;
    public GameObject turningPot;

    private const string panicTrigger = "Panic";
    private const string idleTrigger = "Idle";

    private Vector3 scale = Vector3.one * 0.2f;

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
        // Asking for too many stones only logs a warning, and then every stone is shown. Example:
        // a request for 2 with 5 stones activates indices 0 and 1 and hides 2 to 4.
        if (amountOfActiveStones > obsidianStones.Length) Debug.LogWarning("You are requesting more stones than the amount of existing ones.");

        for (int i = 0; i < obsidianStones.Length; ++i)
        {
            obsidianStones[i].SetActive(i < amountOfActiveStones);
        }
    }

    private void SetTurningPotActive(bool active)
    {
        turningPot.SetActive(active);
    }

    public void MakeDeltonSmall(string spawnPoint)
    {
        GetComponentInChildren<Animator>().SetTrigger(panicTrigger);
        ChangeLocation(spawnPoint);
        transform.localScale = scale;
        SetTurningPotActive(false);
    }

    public void MakeDeltonNormal(string spawnPoint)
    {
        GetComponentInChildren<Animator>().SetTrigger(idleTrigger);
        ChangeLocation(spawnPoint);
        transform.localScale = Vector3.one;
        SetTurningPotActive(true);
    }

    private void ChangeLocation(string spawnPoint)
    {
        // The target is found by GameObject name, and its world position and rotation are both
        // copied.
        Transform spawnPointTransform = GameObject.Find(spawnPoint).transform;
        transform.position = spawnPointTransform.position;
        transform.rotation = spawnPointTransform.rotation;
    }
}
