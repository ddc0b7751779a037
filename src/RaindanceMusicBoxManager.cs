/*
 * Animates music boxes on the beat. Every BeatHit fires the Beat trigger on each animator, and on
 * the first beat of each measure every note particle system emits a burst of random size.
 */
using UnityEngine;
using Lornevel;

public class RaindanceMusicBoxManager : MonoBehaviour
{
    public Animator[] musicBoxes;
    public ParticleSystem[] musicNotesPS;
    public int particlesperBurstLowerLimit;
    public int particlesperBurstUpperrLimit;
    public int beatsPerMeasure = 4;

    private int _beatCounter;

    private void Awake()
    {
        Messenger.AddListener(RaindanceMessages.BeatHit, HandleBeat);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(RaindanceMessages.BeatHit, HandleBeat);
    }

    // Called every beat
    private void HandleBeat()
    {
        // With beatsPerMeasure 4, bursts fall on beats 0, 4, 8; int Random.Range excludes its
        // upper bound, so a burst is never as large as the upper limit.
        if (_beatCounter % beatsPerMeasure == 0)
        {
            foreach(ParticleSystem ps in musicNotesPS)
            {
                ps.Emit(Random.Range(particlesperBurstLowerLimit, particlesperBurstUpperrLimit));
            }
        }


        foreach (Animator anim in musicBoxes)
        {
            anim.SetTrigger("Beat");
        }

        _beatCounter++;
    }
}
