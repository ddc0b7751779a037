/*
 * Controls a dragon's canvas, nest and fire trigger; Start hides the canvas unless this is the
 * dragon story and the dragon purchase quest is still open.
 */
using UnityEngine;

public class DragonBaby : MonoBehaviour
{
    public GameObject canvas;
    public GameObject nest;

    private const string FireTrigger = "Fire";

    public void Start()
    {
        if (GameController.Instance.CurrentStoryFlag == Stories.Precept_08_Dragon)
        {
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA3_BuyDragon))
            {
                SetCanvasEnabled(false);
            }
        }
        else
        {
            SetCanvasEnabled(false);
        }
    }

    public void SetCanvasEnabled(bool e)
    {
        canvas.SetActive(e);
    }

    public void SetNestEnabled(bool e)
    {
        nest.SetActive(e);
    }

    public void TriggerFireAnim()
    {
        // Uses the first Animator on this object or its children.
        GetComponentInChildren<Animator>().SetTrigger(FireTrigger);
    }
}
