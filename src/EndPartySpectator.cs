/*
 * After the story loads, destroys this spectator unless DA1_ReturnBinoculars is completed, and
 * otherwise removes its ActorOneliners; CopyTo adds a new instance to another object.
 */
using System.Collections;
using UnityEngine;

public class EndPartySpectator : MonoBehaviour, IClonableBehaviour
{
    private IEnumerator Start() {
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars)) {
            Destroy(gameObject);
        }

        Destroy(GetComponent<ActorOneliners>());
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        return obj.AddComponent<EndPartySpectator>();
    }
}
