/*
 * Plays an animation on the target's Animation component when a waypoint follower arrives,
 * rotating through a Playlist when more than one clip is set.
 */
using UnityEngine;

public class TriggerAnimationAtWaypoint : MonoBehaviour{
    public GameObject target;
    public AnimationClip[] animations;

    private Playlist<AnimationClip> playlist;

    void Start() {
        if (animations != null && animations.Length > 1) {
            playlist = new Playlist<AnimationClip>(animations);
        }
    }

    void WaypointFollowerArrived(WaypointFollowerArrival parameters) {
        if (target == null || animations == null || animations.Length == 0) {
            return;
        }

        var anim = target.GetComponent<Animation>();
        if (anim == null) {
            return;
        }
        // Playback goes by clip name, so the Animation component must hold a clip with that name.
        anim.Play(animations.Length>1 ? playlist.Next().name : animations[0].name);
    }
}
