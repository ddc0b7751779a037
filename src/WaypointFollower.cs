/*
 * Walks the NPC through a list of waypoints by telling NPCController where to go next each time it
 * stops moving. A Playlist holds the order, which can be random, and the current waypoint.
 * StartTraversal begins the walk and OnStoppedMoving advances it, ending after the last item
 * unless loop is set. On each arrival the reached waypoint gets a WaypointFollowerArrival message
 * and this object gets an ArrivedAtWaypoint message.
 */
using UnityEngine;

[RequireComponent(typeof(NPCController))]
public class WaypointFollower : MonoBehaviour, IClonableBehaviour
{
    [SerializeField]
    private Transform[] waypoints;
    public bool loop = true;
    public bool traverseOnStart = true;
    [SerializeField]
    private bool randomOrder = true;
    private Playlist<Transform> playlist;

    public bool RandomOrder
    {
        get { return randomOrder; }
        set { 
            randomOrder = value;
            // Writes through to the playlist, so it only works after Start or a Waypoints
            // assignment has created one.
            playlist.randomOrder = randomOrder;
        }
    }

    public bool IsTraversing { get; private set; }

    public Transform CurrentWaypoint
    {
        get { return playlist.CurrentItem; }
    }

    public Transform[] Waypoints
    {
        get { return waypoints; }
        set
        {
            waypoints = value;
            if (playlist == null)
            {
                playlist = new Playlist<Transform>(waypoints)
                {
                    randomOrder = this.randomOrder
                };
            } else
            {
                playlist.Items = waypoints;
            }
        }
    }

    private void Start()
    {
        // Rebuilds the playlist from the serialized waypoints, replacing any playlist the
        // Waypoints setter made earlier.
        playlist = new Playlist<Transform>(waypoints)
        {
            randomOrder = this.randomOrder
        };
        if (traverseOnStart)
        {
            StartTraversal(true);
        }
    }

    public void StartTraversal()
    {
        StartTraversal(true);
    }

    public void StartTraversal(bool resetWaypointOrder)
    {
        if (resetWaypointOrder)
        {
            playlist.ResetPlaylist();
        }
        if (playlist.Items.Length == 0)
        {
            Debug.LogError("No waypoints to traverse!", gameObject);
            return;
        }
        float distance = Vector3.Distance(transform.position, playlist.CurrentItem.position);
        // When the NPC is already within the threshold of the current waypoint, it skips it and
        // heads for the next one.
        if (distance <= NPCController.nextWaypointTreshold)
        {
            playlist.Next();
        }

        IsTraversing = true;
        NPCController npcController = gameObject.GetComponent<NPCController>();
        if (npcController != null)
        {
            npcController.WalkTo(playlist.CurrentItem.position);
        }
    }

    public void StopTraversal(bool stopInPlace)
    {
        IsTraversing = false;
        if (stopInPlace)
        {
            gameObject.GetComponent<NPCController>().Stop();
        }
    }

    private void OnStoppedMoving()
    {
        if (!IsTraversing || playlist == null)
        {
            return;
        }
        // Read before Next advances the playlist, so the messages below name the waypoint just
        // reached.
        Transform destination = playlist.CurrentItem;
        // Without loop, arriving at the last item ends traversal and no new walk is issued.
        if (playlist.IsLastItem && !loop)
        {
            IsTraversing = false;
        }
        else
        {
            gameObject.GetComponent<NPCController>().WalkTo(playlist.Next().position);
        }

        // hasMoreDestinations is false only when this arrival ended traversal.
        WaypointFollowerArrival arrival = new WaypointFollowerArrival
        {
            hasMoreDestinations = IsTraversing,
            follower = this
        };
        destination.SendMessage("WaypointFollowerArrived", arrival, SendMessageOptions.DontRequireReceiver);
        gameObject.SendMessage("ArrivedAtWaypoint", destination, SendMessageOptions.DontRequireReceiver);
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var copy = obj.AddComponent<WaypointFollower>();
        copy.loop = loop;
        copy.traverseOnStart = traverseOnStart;
        copy.waypoints = waypoints;
        copy.randomOrder = randomOrder;
        copy.playlist = playlist;
        return copy;
    }
}
