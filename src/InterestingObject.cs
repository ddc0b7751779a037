/*
 * Registers this transform as an object of interest while enabled and unregisters it on disable if
 * the GameController instance still exists.
 */
using UnityEngine;
using Lornevel;

public class InterestingObject : MonoBehaviour {
    void OnEnable()
    {
        GameController.Story.ActorMan.RegisterObjectOfIntrest(transform);
    }

    void OnDisable()
    {
        if(MonoSingleton<GameController>.Instance != null)
            GameController.Story.ActorMan.UnregisterObjectOfIntrest(transform);
    }
}
