/*
 * Message payload telling a waypoint which follower arrived and whether it continues.
 */
using UnityEngine;

public class WaypointFollowerArrival
{
    public WaypointFollower follower;
    public bool hasMoreDestinations;
}
