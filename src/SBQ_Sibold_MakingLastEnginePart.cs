/*
 * Runs Sibold's timed work on the last engine part. DoInit starts the Work coroutine and has the
 * player watch Sibold. Work snaps him to his spawn anchor, plays the Hammertime trigger and waits.
 * It then sets "madelastenginepart" and saves the actor state. Only after a successful save does
 * it force a loader check, which moves Sibold to the engine-part-ready step.
 */
using Lornevel.Story;
using System.Collections;
using UnityEngine;
/// <summary>
/// Provides public access to methods on the NPC and plays work animations until work is completed
/// </summary>
public class SBQ_Sibold_MakingLastEnginePart : StoryBehaviour
{

    #region Fields
    /// <summary>
    /// Seconds of scaled game time that the hammering lasts before the flag is written.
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
        // Finds the scene object named by the spawn point and copies its position and rotation, so
        // Sibold works at his spawn anchor.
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

        // This key must be the same string that the making-last-engine-part loader checks.
        Actor.State.SetBool("madelastenginepart", true);
        ssr.Add(Actor.State, false);
        ssr.Execute(OnRequestExecuted);
    }

    private void OnRequestExecuted(StateSaveRequest result)
    {
        // If the save fails, the flag stays unsaved as far as this code knows, and no loader check
        // is forced.
        if (result.SavedSuccesfull)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion

}
