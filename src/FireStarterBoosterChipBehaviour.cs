/*
 * Waits each frame until story state is loaded, then keeps this object active only if the
 * fire-starter quest is completed.
 */
using System.Collections;
using UnityEngine;

public class FireStarterBoosterChipBehaviour : MonoBehaviour
{

    IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }
        gameObject.SetActive(GameController.Story.QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter));
    }
}
