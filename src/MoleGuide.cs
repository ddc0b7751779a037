/*
 * Moves a DiggingMole along the diggingPath points over a given time, forward or in reverse, then
 * calls MolIsDone on the tunnel piece. The total time is shared among the segments in proportion
 * to their lengths, so the mole keeps a steady speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoleGuide : MonoBehaviour
{
    public Transform[] diggingPath;
    private const float rotationMultiplier = 0.02f;

    public void StartDigging(DiggingMole mole, TunnelPipePiece tunnel, float time, bool reverse)
    {
        // Stops any dig in progress on this guide, so a new call replaces it.
        StopAllCoroutines();
        StartCoroutine(Digging(mole, tunnel, time, reverse));
    }

    private IEnumerator Digging(DiggingMole mole, TunnelPipePiece tunnel, float time, bool reverse)
    {
        //Path is too short, log an error
        if (diggingPath.Length < 2)
        {
            Debug.LogError(string.Format("Path {0} does not have enough points", gameObject.name));
        }

        //Mole may have to drill through the tunnel piece backwards
        Transform[] usedPath = new Transform[diggingPath.Length];

        if (reverse)
        {
            for (int i = 0; i < usedPath.Length; i++)
            {
                usedPath[i] = diggingPath[diggingPath.Length - i - 1];
            }
        }
        else
        {
            for (int i = 0; i < usedPath.Length; i++)
            {
                usedPath[i] = diggingPath[i];
            }
        }

        // Segment lengths are first summed, then scaled into durations. For example, lengths 1 and
        // 3 with time 2 give invSpeed 0.5, so the segments take 0.5 and 1.5 seconds.
        float[] timeForEachPiece = new float[diggingPath.Length - 1];
        float totalLength = 0;
        for (int i = 0; i < diggingPath.Length - 1; i++)
        {
            timeForEachPiece[i] = (usedPath[i].position - usedPath[i + 1].position).magnitude;
            totalLength += timeForEachPiece[i];
        }

        float invSpeed = time / totalLength;

        for (int i = 0; i < timeForEachPiece.Length; i++)
        {
            timeForEachPiece[i] *= invSpeed;
        }

        for (int i = 0; i < timeForEachPiece.Length; i++)
        {
            // Each segment starts from the mole's actual position, and the turn toward the next
            // point is given time * 0.02. A 2 second dig turns over 0.04 seconds.
            Vector3 start = mole.transform.position;
            Vector3 goal = usedPath[i + 1].position;
            Quaternion wantedRotation = Quaternion.LookRotation(goal - start);
            mole.RotateMole(wantedRotation, time * rotationMultiplier);

            //Go from point to point
            float passedTimePiece = 0;
            float timeForPiece = timeForEachPiece[i];
            // The last frame can push the fraction past 1. Vector3.Lerp clamps it, so the mole
            // ends exactly on the goal point.
            while (passedTimePiece < timeForPiece)
            {
                passedTimePiece += Time.deltaTime;
                mole.transform.position = Vector3.Lerp(start, goal, passedTimePiece / timeForPiece);
                yield return null;
            }
        }

        tunnel.MolIsDone();
    }
}
