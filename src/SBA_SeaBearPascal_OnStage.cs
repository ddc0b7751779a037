/*
 * Makes the sea bear sing on stage. DoInit builds a playlist from the two oneliner keys and starts
 * the DoSing coroutine. The coroutine loops without end: it polls every two seconds until the
 * player is in range, speaks the next oneliner, then pauses a random one to three seconds.
 */
using Lornevel;
using System.Collections;
using UnityEngine;

public class SBA_SeaBearPascal_OnStage : StoryBehaviour
{
    private Playlist<string> playlist;

    private static readonly float minTime = 1f;
    private static readonly float maxTime = 3f;

    /// <summary>
    /// Cached and reused for every poll, so no new WaitForSeconds is created on each check.
    /// </summary>
    private WaitForSeconds distanceCheckInterval = new WaitForSeconds(2f);
    /// <summary>
    /// Squared distance, compared with sqrMagnitude: 190 is a radius of about 13.8
    /// units.
    /// </summary>
    private static readonly float sqrSingingDistance = 190f;

    private static readonly string[] singingOneliners = new string[]
    {
        "oneliner_SeaBearPascal_AA1_1_0",
        "oneliner_SeaBearPascal_AA1_1_1"
    };

    protected override void DoInit ()
    {
        playlist = new Playlist<string>(singingOneliners);
        StartCoroutine(DoSing());
    }

    private IEnumerator DoSing()
    {
        while (true)
        {
            // Squared lengths are compared so no square root is needed. A player 15 units away
            // gives 225, which is above 190, so the loop keeps waiting; at 13 units the value is
            // 169 and singing starts.
            while ((MonoSingleton<GameController>.Instance.Player.transform.position - transform.position).sqrMagnitude > sqrSingingDistance)
            {
                yield return distanceCheckInterval;
            }
            
            yield return SpeakOneliner(playlist.Next());
            yield return new WaitForSeconds(Random.Range(minTime, maxTime));
        }
    }
}
