/*
 * Waits until actors have started, then removes itself unless the story is Concept03_ColorFinding
 * and the clothes pin is not yet in the backpack. In that remaining case, a clothes pin marked as
 * purchased is moved into the backpack and saved.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class ClothespinFixer : MonoBehaviour
{
    public IEnumerator Start()
    {
        // Polling each frame keeps actor state from being read before the actor manager has
        // started.
        while (!ActorManager.Instance.AreActorsStarted)
            yield return null;
        if (MonoSingleton<GameController>.Instance.CurrentStoryFlag != Stories.Concept03_ColorFinding || GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ClothesPin))
        {
            Destroy(gameObject);
        }
        else
        {
            Actor clothesPin = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ClothesPin);

            if (clothesPin != null && clothesPin.State.GetBool("ispurchased"))
            {
                StateSaveRequest saveRequest = new StateSaveRequest();
                clothesPin.AddToBackPack(saveRequest, AddToBackpackAcquireOption.Never);
                saveRequest.Execute();
            }
        }
    }
}
