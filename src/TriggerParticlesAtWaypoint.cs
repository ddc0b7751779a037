/*
 * Plays the target particle system, along with its children when playWithChildren is set, on each
 * waypoint arrival.
 */
using UnityEngine;

public class TriggerParticlesAtWaypoint : MonoBehaviour{
    public ParticleSystem target;
    public bool playWithChildren;

    void WaypointFollowerArrived(WaypointFollowerArrival parameters) {
        if (target == null) {
            return;
        }

        target.Play(playWithChildren);
    }
}
