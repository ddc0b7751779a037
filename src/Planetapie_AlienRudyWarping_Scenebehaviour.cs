using System;
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spawns one alien instance and cycles it forever: hidden for a random time, teleported in at a
/// warp point away from the player, then out after a timeout or when the player gets close.
/// </summary>
public class Planetapie_AlienRudyWarping_Scenebehaviour : MonoBehaviour
{        
    private const float minimumTimeGone = 15f;
    private const float maximumTimeGone = 60f;
    private const float timeToStay = 30f;
    private const float distanceToStartWarp = 5f;    
        
    
    public Transform[] WarpPoints;
    public GameObject AlienRudyPrefab;

        
    private GameObject _alienRudy;
        
    
    /// <summary>
    /// Start can run as a coroutine; it waits for the story state so the act and quest checks read
    /// loaded values.
    /// </summary>
    private IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        // Make sure we're in act 2 - no TelePolser is in our backpack yet (if you don't have one, why Alien Rudy?) - and elov has not been been isFinished yet (if elov has his TelePolzer, then so does Alien Rudy)
        if (GameController.Story.CurrentAct == 2 && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Telepolser) && !GameController.Story.QuestMan.IsCompleted(QuestId.PA2_GetTelepolserForElov))
        {
            StartCoroutine(DoWarpingAround());
        }
    }
     
    private IEnumerator DoWarpingAround()
    {
        // Actors must be started before Actor.TeleportIn/TeleportOut are used.
        while (!GameController.Story.ActorMan.AreActorsStarted)
            yield return null;
            
        var playerTransform = MonoSingleton<GameController>.Instance.Player.transform;
            
        // Created inactive so nothing shows until a warp point has been chosen.
        _alienRudy = Instantiate(AlienRudyPrefab);
        _alienRudy.SetActive(false);
        
        // The prefab scale is kept here and restored before each warp-in, in case the teleport
        // effects leave the scale changed.
        Vector3 scaleRudy = _alienRudy.transform.localScale;                        
            
        // Cycle until EndOfTime Hahaha
        while (true)
        {
            // Hidden time is a random float between 15 and 60 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(minimumTimeGone, maximumTimeGone));
                
            // Random point to spawn
            Transform spawn = WarpPoints[UnityEngine.Random.Range(0, WarpPoints.Length)];
                
            // A point within 5 units of the player is skipped, so he never appears right next to
            // the player; the full random wait runs again before the next try.
            if (IsInRangeCheckXZ(playerTransform.position, spawn.position, distanceToStartWarp))
                continue;

            _alienRudy.transform.localScale = scaleRudy;
            _alienRudy.transform.position = spawn.position;
            _alienRudy.SetActive(true);
                
            yield return Actor.TeleportIn(_alienRudy, this);

            // Stay max "timeToStay"
            float time = 0;
            // Time is added after the yield, so the proximity check runs at least once per frame
            // and the stay ends after about 30 seconds.
            while (time < timeToStay)
            {
                // Close enough to the player? Teleport away (which is done by breaking out of the while loop). 
                if (IsInRangeCheckXZ(_alienRudy.transform.position, playerTransform.position, distanceToStartWarp))
                    break;

                yield return null;
                time += Time.deltaTime;
            }
                
            // Teleport out
            yield return Actor.TeleportOut(_alienRudy, this);
            _alienRudy.SetActive(false);
            // One frame of idle time after hiding, before the next random wait starts.
            yield return null;
        }
    }

    // Distance of vector without checking for Y component
    private bool IsInRangeCheckXZ(Vector3 pos1, Vector3 pos2, float range)
    {
        Vector3 diff = pos1 - pos2;
        diff.y = 0;
            
        float sqrDistance = diff.sqrMagnitude;
            
        // Squared distances are compared to avoid a square root; e.g. a range of 5 gives 25, so an
        // XZ offset of (3, 4) counts as in range.
        return sqrDistance <= range * range;
    }
}
