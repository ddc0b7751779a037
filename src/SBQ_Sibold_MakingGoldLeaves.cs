/*
 * Runs Sibold's timed gold leaf work. DoInit starts the Work coroutine and has the player watch
 * Sibold. Work snaps him to his spawn, plays the Hammertime trigger and waits. It then sets the
 * "madegoldleaves" flag and saves the actor state. Only after a successful save does it force a
 * loader check, which lets the making loader see the flag and move on.
 */
using Lornevel.Story;
using System.Collections;
using UnityEngine;
/// <summary>
/// Provides public access to methods on the NPC and plays work animations until work is completed
/// </summary>
public class SBQ_Sibold_MakingGoldLeaves : StoryBehaviour
{
    #region Fields
    /// <summary>
    /// Seconds of work before the flag is set. WaitForSeconds counts scaled game time.
    /// </summary>
    private static readonly float workTime = 14f;
    private Animator anim;
    #endregion
    #region MonoBehaviour overrides
    protected override void DoInit()
    {
        StartCoroutine(Work());
        GetComponent<Sibold>().LetPlayerWatchSibold();
    }
    #endregion
    #region Custom Methods
    private IEnumerator Work()
    {
        // Looks up the scene object named by the actor's spawn point and copies its position and
        // rotation, so Sibold works at his spawn anchor.
        Transform anchor = GameObject.Find(Actor.State.SpawnPoint).transform;
        gameObject.transform.position = anchor.position;
        gameObject.transform.rotation = anchor.rotation;

        anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.SetTrigger("Hammertime");
        }
        yield return new WaitForSeconds(workTime);

        StateSaveRequest ssr = new StateSaveRequest();

        // This key must match the one the making loader reads in IsReadyForNextBehaviour, or
        // Sibold would never leave this work step.
        Actor.State.SetBool("madegoldleaves", true);
        ssr.Add(Actor.State, false);
        ssr.Execute(OnRequestExecuted);
    }

    private void OnRequestExecuted(StateSaveRequest result)
    {
        // If the save fails, no loader check is forced, so the flag is set but no move to the next
        // step is triggered from here.
        if (result.SavedSuccesfull)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion

}
