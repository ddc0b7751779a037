/*
 * Once actors are started and a player exists, equips the MiniScope actor on the player, then
 * listens for the next pre-scene-load message to equip it once more.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class SBD_DierieACT1BeeHive : MonoBehaviour
{
    IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted || !MonoSingleton<GameController>.Instance.HasPlayer)
            yield return null;
        
        MonoSingleton<GameController>.Instance.PlayerController.Equip(ActorId.MiniScope);
        
        Messenger.AddListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
    }

    private void OnPreSceneLoad(string scene)
    {
        // Unsubscribing first makes this a one-shot handler, so only the first scene load
        // re-equips.
        Messenger.RemoveListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
        MonoSingleton<GameController>.Instance.PlayerController.Equip(ActorId.MiniScope);
    }
}
