/*
 * Pauses an arriving waypoint follower when it has more destinations, optionally turns the NPC to
 * face this transform, and fires an animation trigger. When several triggers are set it rotates
 * through them with a Playlist, and OnAnimateDone restarts traversal.
 */
using UnityEngine;

public class AnimateNPCAtWaypoint : MonoBehaviour{
    public string[] animTriggers;
    public bool alignOnArrival = true;

    private Playlist<string> playlist;

    void Start() {
        if (animTriggers != null && animTriggers.Length > 0) {
            playlist = new Playlist<string>(animTriggers);
        }
    }

    void WaypointFollowerArrived(WaypointFollowerArrival parameters) {
        if (animTriggers == null || animTriggers.Length==0) {
            return;
        }
        
        //(NPC explicit)
        if (parameters.hasMoreDestinations) {
            parameters.follower.StopTraversal(true);
        }

        var npc = parameters.follower.GetComponent<NPCController>();
        if (alignOnArrival) {
            npc.AlignWithTransform(transform);
        }
        string trigger = animTriggers.Length > 1 ? playlist.Next() : animTriggers[0];
        if (string.IsNullOrEmpty(trigger)) {
            OnAnimateDone(parameters.follower.gameObject);
        }
        if (parameters.hasMoreDestinations) {
            // Only a follower that was paused gets the callback, so traversal is not restarted
            // after its final destination.
            npc.TriggerAnimation(trigger, OnAnimateDone);
        } else {
            npc.TriggerAnimation(trigger, null);
        }
    }

    void OnAnimateDone(GameObject sender) {
        // The sender is the follower's game object, and traversal restarts through its
        // WaypointFollower.
        sender.GetComponent<WaypointFollower>().StartTraversal(false);
    }
}
